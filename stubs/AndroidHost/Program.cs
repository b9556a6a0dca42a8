// Stands in for the device's launcher: points the app at its backend and opens the app's main activity, as tapping
// its icon would, then keeps the device on until it is stopped (Ctrl+C or SIGTERM).
using System;
using System.Runtime.InteropServices;
using System.Threading;
using Android.App;
using Credits;
using Credits.Droid;

namespace AndroidHost
{
    public static class Program
    {
        public static void Main()
        {
            using (var stop = new ManualResetEventSlim())
            using (PosixSignalRegistration.Create(PosixSignal.SIGTERM, c => { c.Cancel = true; stop.Set(); }))
            using (PosixSignalRegistration.Create(PosixSignal.SIGINT, c => { c.Cancel = true; stop.Set(); }))
            {
                Launch();
                stop.Wait();
            }
        }

        /// <summary>
        /// Sets the app's URL settings to CREDITS_API_URL (a root URL), else to a stubs/Api server started here on
        /// 127.0.0.1, and launches MainActivity.
        /// </summary>
        public static MainActivity Launch()
        {
            var root = Environment.GetEnvironmentVariable("CREDITS_API_URL");
            root = string.IsNullOrEmpty(root) ? Api.ApiServer.Start() : root.TrimEnd('/') + "/";
            Console.WriteLine("Backend: " + root);
            Constants.EVVIMEX_BASE_URL = root + "v1/";
            Constants.EVVIMEX_HOST_URL = root;
            Constants.CREDITSPAS_URL = root;
            Constants.GOOGLE_MAPS_URL = root;
            Environment.SetEnvironmentVariable("CREDITS_MAPS_URL", root);
            return ActivityThread.Launch<MainActivity>();
        }
    }
}
