using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Android.App;
using Android.OS;
using Credits.Droid;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace Credits.Tests
{
    /// <summary>
    /// The app started as the host starts it (AndroidHost.Program.Launch: MainActivity on the Android
    /// stand-in), against a stand-in backend of this run (or the one at the root URL given), with its own local
    /// data (a fresh launch is signed out unless it is given an earlier run's data). Its views are driven on the UI thread.
    /// </summary>
    public sealed class AppRun : IDisposable
    {
        public static readonly string ApiRoot = Api.ApiServer.Start();
        private readonly string _previousDataDir = Environment.GetEnvironmentVariable("CREDITS_DATA_DIR");
        private readonly int _crashes = Looper.MainLooper.Crashes.Count;

        public AppRun(string dataDir = null, string apiRoot = null)
        {
            DataDir = dataDir ?? Path.Combine(Path.GetTempPath(), "credits-app-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("CREDITS_API_URL", apiRoot ?? ApiRoot);
            Environment.SetEnvironmentVariable("CREDITS_DATA_DIR", DataDir);
            Environment.SetEnvironmentVariable("CREDITS_GPS", "52.37,4.89");
            Acr.UserDialogs.UserDialogs.Shown.Clear();
            Activity = AndroidHost.Program.Launch();
        }

        public string DataDir { get; }

        public MainActivity Activity { get; }

        /// <summary>
        /// The page in front.
        /// </summary>
        public Page Page => Ui(() => Platform.CurrentPage);

        public static T Ui<T>(Func<T> func) => ActivityThread.RunOnMainSync(func);

        public static void Ui(Action action) => ActivityThread.RunOnMainSync(action);

        /// <summary>
        /// Waits until the condition (checked on the UI thread) holds; fails with the screen when it
        /// doesn't within the time, or when the app crashed.
        /// </summary>
        public void WaitUntil(Func<bool> condition, string what, int seconds = 30)
        {
            var end = DateTime.UtcNow.AddSeconds(seconds);
            while (!Ui(condition))
            {
                if (Looper.MainLooper.Crashes.Count > _crashes)
                    throw new Exception("The app crashed waiting for " + what, Looper.MainLooper.Crashes[_crashes]);
                if (DateTime.UtcNow > end)
                    throw new TimeoutException("Waited for " + what + ". Screen:\n" + Platform.Screen);
                Thread.Sleep(50);
            }
        }

        public T WaitForPage<T>(int seconds = 30) where T : Page
        {
            WaitUntil(() => Platform.CurrentPage is T, typeof(T).Name, seconds);
            return (T)Page;
        }

        /// <summary>
        /// The shown elements of the page in front (or of the given element) of type T that match.
        /// </summary>
        public List<T> All<T>(Func<T, bool> match = null, Element within = null) where T : Element =>
            Ui(() => Platform.Descendants(within ?? Platform.CurrentPage).OfType<T>().Where(e => match == null || match(e)).ToList());

        public T Find<T>(Func<T, bool> match = null, Element within = null) where T : Element =>
            All(match, within).FirstOrDefault() ?? throw new InvalidOperationException("No " + typeof(T).Name + " found. Screen:\n" + Platform.Screen);

        /// <summary>
        /// The label, button or entry showing the text (an entry by its text or placeholder).
        /// </summary>
        public View Text(string text) => Find<View>(v => (v as Label)?.Text == text || (v as Button)?.Text == text
            || (v is Entry e && (e.Text == text || e.Placeholder == text)));

        /// <summary>
        /// Types into the entry with this placeholder, as the keyboard does.
        /// </summary>
        public void Type(string placeholder, string text)
        {
            var entry = (Entry)Text(placeholder);
            Ui(() => entry.Text = text);
        }

        /// <summary>
        /// Taps the element as the touch screen does: a button clicks, a list row is tapped, anything
        /// else reaches the tap recognizer of the view it lies in.
        /// </summary>
        public void Tap(Element element) => Ui(() =>
        {
            if (element is Button button)
            {
                ((IButtonController)button).SendClicked();
                return;
            }
            if (element is Cell cell && cell.Parent is ListView list)
            {
                list.NotifyRowTapped(((ITemplatedItemsView<Cell>)list).TemplatedItems.IndexOf(cell), cell);
                return;
            }
            for (var view = element as View; view != null; view = view.Parent as View)
            {
                var tap = view.GestureRecognizers.OfType<TapGestureRecognizer>().FirstOrDefault();
                if (tap != null)
                {
                    tap.SendTapped(view);
                    return;
                }
            }
            throw new InvalidOperationException(element + " takes no tap");
        });

        public void Tap(string text) => Tap(Text(text));

        /// <summary>
        /// Drags across the element by dx (dp) as the touch screen does: the pan recognizer of the view it lies in
        /// gets the start, the moves and the end.
        /// </summary>
        public void Swipe(Element element, double dx) => Ui(() =>
        {
            for (var view = element as View; view != null; view = view.Parent as View)
            {
                var pan = (IPanGestureController)view.GestureRecognizers.OfType<PanGestureRecognizer>().FirstOrDefault();
                if (pan == null)
                    continue;
                pan.SendPanStarted(view, 1);
                for (var step = 1; step <= 4; step++)
                    pan.SendPan(view, dx * step / 4, 0, 1);
                pan.SendPanCompleted(view, 1);
                return;
            }
            throw new InvalidOperationException(element + " takes no swipe");
        });

        /// <summary>
        /// The dialogs shown since the launch (alerts, toasts...), as "[kind] title: message".
        /// </summary>
        public List<string> Dialogs => Acr.UserDialogs.UserDialogs.Shown.Select(d => d.ToString()).ToList();

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("CREDITS_DATA_DIR", _previousDataDir);
        }
    }
}
