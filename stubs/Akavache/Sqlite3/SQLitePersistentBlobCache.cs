// Stands in for Akavache.Sqlite3's SQLitePersistentBlobCache: here a folder with one file per key
// (8 bytes of expiration ticks, 0 for none, then the value's bytes). Like the real cache, every
// call completes on a background thread, never synchronously.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading.Tasks;

namespace Akavache.Sqlite3
{
    public class SQLitePersistentBlobCache : IBlobCache
    {
        private readonly string _name;
        private static readonly object _lock = new object();

        public SQLitePersistentBlobCache(string name)
        {
            _name = name;
        }

        public Task<byte[]> Get(string key) => Later(() =>
        {
            lock (_lock)
            {
                var path = PathOf(key);
                if (File.Exists(path))
                {
                    var bytes = File.ReadAllBytes(path);
                    var ticks = BitConverter.ToInt64(bytes, 0);
                    if (ticks == 0 || ticks > DateTimeOffset.UtcNow.UtcTicks)
                    {
                        var data = new byte[bytes.Length - 8];
                        Array.Copy(bytes, 8, data, 0, data.Length);
                        return data;
                    }
                    File.Delete(path);
                }
            }
            throw new KeyNotFoundException("The given key '" + key + "' was not present in the cache.");
        });

        public Task Insert(string key, byte[] data, DateTimeOffset? absoluteExpiration = null) => Later(() =>
        {
            lock (_lock)
            {
                var path = PathOf(key);
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                using (var file = File.Create(path))
                {
                    file.Write(BitConverter.GetBytes(absoluteExpiration?.UtcTicks ?? 0), 0, 8);
                    file.Write(data, 0, data.Length);
                }
            }
        });

        public Task Invalidate(string key) => Later(() =>
        {
            lock (_lock)
            {
                if (File.Exists(PathOf(key))) File.Delete(PathOf(key));
            }
        });

        public Task InvalidateAll() => Later(() =>
        {
            lock (_lock)
            {
                var dir = Path.Combine(BlobCache.RootFolder, _name);
                if (Directory.Exists(dir)) Directory.Delete(dir, true);
            }
        });

        /// <summary>
        /// Runs the work on a background thread once the caller has gone on (a yield to its UI thread, when it
        /// has one), so the caller never continues synchronously, however fast the work is.
        /// </summary>
        private static async Task<T> Later<T>(Func<T> work)
        {
            await Task.Yield();
            return await Task.Run(work);
        }

        private static async Task Later(Action work)
        {
            await Task.Yield();
            await Task.Run(work);
        }

        private string PathOf(string key)
        {
            var name = new StringBuilder();
            foreach (var b in Encoding.UTF8.GetBytes(key)) name.Append(b.ToString("x2"));
            return Path.Combine(BlobCache.RootFolder, _name, name + ".bin");
        }
    }
}
