// Stands in for Akavache: the key/value blob cache the app keeps its local data in, on disk
// (one file per key under CREDITS_DATA_DIR, or the user's local app data folder).
using System;
using System.IO;
using Akavache.Sqlite3;

namespace Akavache
{
    public static class BlobCache
    {
        public static string ApplicationName { get; set; } = "Credits";

        /// <summary>
        /// Values of the signed-in user.
        /// </summary>
        public static IBlobCache UserAccount { get; } = new SQLitePersistentBlobCache("useraccount");

        /// <summary>
        /// Values cached for the device.
        /// </summary>
        public static IBlobCache LocalMachine { get; } = new SQLitePersistentBlobCache("localmachine");

        /// <summary>
        /// Root folder, read at each call so that a test can isolate its data.
        /// </summary>
        internal static string RootFolder
        {
            get
            {
                var dir = Environment.GetEnvironmentVariable("CREDITS_DATA_DIR");
                return string.IsNullOrEmpty(dir)
                    ? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), ApplicationName)
                    : dir;
            }
        }
    }
}
