// Stands in for Xamarin.Forms.Platform.Android's Platform: it shows the app's pages (sending Appearing and
// Disappearing as Android does), creates each element's [ExportRenderer] renderer, and prints the page in front as
// text (its title, and each visible label, entry, button and loaded web view): that is the device's screen.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using Android.Content;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.Android
{
    public interface IVisualElementRenderer
    {
        VisualElement Element { get; }

        global::Android.Views.View View { get; }

        void SetElement(VisualElement element);
    }

    public class Platform
    {
        private static readonly ConditionalWeakTable<VisualElement, IVisualElementRenderer> Renderers = new ConditionalWeakTable<VisualElement, IVisualElementRenderer>();
        private static Platform _current;
        private readonly Context _context;
        private readonly Application _application;
        private readonly HashSet<Element> _watched = new HashSet<Element>();
        private List<Page> _shown = new List<Page>();
        private bool _updatePosted;

        /// <summary>
        /// Every URI opened through Device.OpenUri, in order.
        /// </summary>
        public static IList<Uri> OpenedUris { get; } = new List<Uri>();

        /// <summary>
        /// The screen last printed.
        /// </summary>
        public static string Screen { get; private set; }

        /// <summary>
        /// The page in front (the innermost shown page); read it on the UI thread.
        /// </summary>
        public static Page CurrentPage => _current?._shown.LastOrDefault();

        private Platform(Context context, Application application)
        {
            _context = context;
            _application = application;
            application.PropertyChanged += (s, e) => { if (e.PropertyName == nameof(Application.MainPage)) PostUpdate(); };
            application.ModalPushed += (s, e) => PostUpdate();
            application.ModalPopped += (s, e) => PostUpdate();
            Device.StartTimer(TimeSpan.FromMilliseconds(250), () => { if (_current == this) Print(); return _current == this; });
        }

        internal static void Show(Context context, Application application)
        {
            _current = new Platform(context, application);
            _current.Update();
        }

        public static IVisualElementRenderer GetRenderer(VisualElement element) => Renderers.TryGetValue(element, out var renderer) ? renderer : null;

        /// <summary>
        /// The elements inside an element, with each list's rows (their cells are made as the list shows them).
        /// Pages inside it are not included, nor (unless asked for) anything hidden.
        /// </summary>
        public static IEnumerable<Element> Descendants(Element element, bool withHidden = false)
        {
            foreach (var child in ((IElementController)element).LogicalChildren.ToList())
            {
                if (child is Page || (!withHidden && child is VisualElement visual && !visual.IsVisible))
                    continue;
                yield return child;
                foreach (var inner in Descendants(child, withHidden))
                    yield return inner;
            }
            if (element is ITemplatedItemsView<Cell> list)
            {
                var cells = list.TemplatedItems;
                for (var i = 0; i < cells.Count; i++)
                {
                    yield return cells[i];
                    foreach (var inner in Descendants(cells[i], withHidden))
                        yield return inner;
                }
            }
        }

        private void PostUpdate()
        {
            if (_updatePosted)
                return;
            _updatePosted = true;
            Device.BeginInvokeOnMainThread(Update);
        }

        /// <summary>
        /// The front is the top modal page, else the main page, down through each navigation page's and tabbed
        /// page's current page. Pages that left it disappear; pages that joined it get their renderers and appear.
        /// </summary>
        private void Update()
        {
            _updatePosted = false;
            if (_current != this)
                return;
            var shown = new List<Page>();
            for (var page = _application.NavigationProxy.ModalStack.LastOrDefault() ?? _application.MainPage; page != null; page = (page as IPageContainer<Page>)?.CurrentPage)
                shown.Add(page);
            foreach (var page in _shown.Except(shown).Reverse())
                page.SendDisappearing();
            _shown = shown;
            foreach (var page in shown)
            {
                Watch(page);
                page.SendAppearing();
            }
            Print();
        }

        private void Watch(Page page)
        {
            if (!_watched.Add(page))
                return;
            if (page is NavigationPage navigation)
            {
                navigation.Pushed += (s, e) => PostUpdate();
                navigation.Popped += (s, e) => PostUpdate();
                navigation.PoppedToRoot += (s, e) => PostUpdate();
            }
            if (page is MultiPage<Page> tabs)
                tabs.CurrentPageChanged += (s, e) => PostUpdate();
            page.DescendantAdded += (s, e) => Device.BeginInvokeOnMainThread(() => CreateRenderers(e.Element));
            CreateRenderers(page);
        }

        private void CreateRenderers(Element root)
        {
            foreach (var element in new[] { root }.Concat(Descendants(root, true)))
            {
                if (element is ITemplatedItemsView<Cell> list && _watched.Add(element))
                    list.TemplatedItems.CollectionChanged += (s, e) => Device.BeginInvokeOnMainThread(() => CreateRenderers(element));
                if (!(element is VisualElement visual) || Renderers.TryGetValue(visual, out _))
                    continue;
                var type = Registrar.Registered.GetHandlerType(visual.GetType());
                if (type == null || !typeof(IVisualElementRenderer).IsAssignableFrom(type))
                    continue;
                var withContext = type.GetConstructor(new[] { typeof(Context) });
                var renderer = (IVisualElementRenderer)(withContext != null ? withContext.Invoke(new object[] { _context }) : Activator.CreateInstance(type));
                Renderers.Add(visual, renderer);
                renderer.SetElement(visual);
            }
        }

        /// <summary>
        /// Prints the screen when it differs from the one last printed.
        /// </summary>
        private void Print()
        {
            var screen = Describe();
            if (screen == Screen)
                return;
            Screen = screen;
            Console.WriteLine(screen);
        }

        private string Describe()
        {
            var page = _shown.LastOrDefault();
            if (page == null)
                return "";
            var text = new StringBuilder("==== " + (string.IsNullOrEmpty(page.Title) ? page.GetType().Name : page.Title) + " ====\n");
            foreach (var tabs in _shown.OfType<MultiPage<Page>>())
                text.AppendLine("tabs: " + string.Join(" | ", tabs.Children.Select(t => (t == tabs.CurrentPage ? "*" : "") + (t.Title ?? t.GetType().Name))));
            foreach (var element in Descendants(page))
            {
                var line = element is Label label ? (GetRenderer(label) as LabelRenderer)?.Control?.Text ?? label.Text ?? label.FormattedText?.ToString()
                    : element is Entry entry ? "[" + entry.Placeholder + ": " + (entry.IsPassword ? new string('*', entry.Text?.Length ?? 0) : entry.Text) + "]"
                    : element is Editor editor ? "[" + editor.Placeholder + ": " + editor.Text + "]"
                    : element is Button button ? "(" + button.Text + ")"
                    : element is WebView web && (GetRenderer(web) as WebViewRenderer)?.Control is { Url: string url } native ? "<" + url + ": " + native.Title + ">"
                    : null;
                if (!string.IsNullOrWhiteSpace(line))
                    text.AppendLine(line.Trim());
            }
            return text.ToString();
        }
    }
}
