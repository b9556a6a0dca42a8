// Stands in for Android.App: Application, Activity and the part of Android that starts an app's activity
// (ActivityThread: it creates the activity on the main looper and runs its lifecycle, as the system does).
using System;
using Android.Content;
using Android.OS;
using Plugin.CurrentActivity;

namespace Android.App
{
    public class Application : Context
    {
        /// <summary>
        /// The application context of the running app.
        /// </summary>
        public static Context Context { get; internal set; }

        public override Context ApplicationContext => this;
    }

    public class Activity : Context
    {
        public override Context ApplicationContext => Application.Context;

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
            CrossCurrentActivity.Current.Activity = this;
        }

        protected virtual void OnStart()
        {
        }

        protected virtual void OnResume()
        {
            CrossCurrentActivity.Current.Activity = this;
        }

        protected virtual void OnPause()
        {
        }

        internal void PerformCreate(Bundle bundle) => OnCreate(bundle);
        internal void PerformStart() => OnStart();
        internal void PerformResume() => OnResume();
        internal void PerformPause() => OnPause();
    }

    /// <summary>
    /// Starts activities the way the system does when the user opens the app.
    /// </summary>
    public static class ActivityThread
    {
        /// <summary>
        /// The activity in front.
        /// </summary>
        public static Activity CurrentActivity { get; private set; }

        /// <summary>
        /// Creates the activity on the main thread and runs OnCreate, OnStart and OnResume there; the
        /// activity in front before it is paused.
        /// </summary>
        public static T Launch<T>() where T : Activity, new()
        {
            return RunOnMainSync(() =>
            {
                CurrentActivity?.PerformPause();
                Application.Context = Application.Context ?? new Application();
                var activity = new T();
                CurrentActivity = activity;
                activity.PerformCreate(null);
                activity.PerformStart();
                activity.PerformResume();
                return activity;
            });
        }

        /// <summary>
        /// Runs the function on the main (UI) thread and waits for its result.
        /// </summary>
        public static T RunOnMainSync<T>(Func<T> func) => Handler.RunSync(Looper.MainLooper, func);

        public static void RunOnMainSync(Action action) => Handler.RunSync(Looper.MainLooper, action);
    }
}
