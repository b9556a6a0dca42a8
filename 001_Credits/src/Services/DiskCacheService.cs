/*
 * Read-through cache over Akavache's LocalMachine blob cache. A hit is decoded from UTF-8 JSON. A
 * miss calls the supplied factory, stores its value with an expiry and returns it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;
using Akavache;

namespace Credits.Services
{
    /// <summary>
    /// Values cached as JSON in the device's blob cache until they expire.
    /// </summary>
    public class DiskCacheService : IDiskCacheService
    {
        private readonly IJsonService _jsonService;

        public DiskCacheService(IJsonService jsonService)
        {
            _jsonService = jsonService;
        }

        public async Task<T> GetAsync<T>(string key, Func<Task<T>> valFunc, TimeSpan expiration)
        {
            try
            {
                // Akavache throws KeyNotFoundException for a key that is missing or already
                // expired, and that exception routes to the miss branch.
                var data = await BlobCache.LocalMachine.Get(key);
                return _jsonService.DeserializeObject<T>(Encoding.UTF8.GetString(data));
            }
            catch (KeyNotFoundException)
            {
                // The factory runs only on a miss. If it throws, the exception propagates and
                // nothing is stored.
                var value = await valFunc();
                // The expiry is absolute from now. For example, TimeSpan.FromHours(1) keeps the
                // entry valid for one hour after the insert.
                await BlobCache.LocalMachine.Insert(key, Encoding.UTF8.GetBytes(_jsonService.SerializeObject(value)), DateTimeOffset.Now + expiration);
                return value;
            }
        }
    }
}
