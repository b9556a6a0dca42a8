using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;
using Akavache;

namespace Credits.Services
{
    /// <summary>
    /// Values kept as JSON in the user's blob cache; a missing key reads as the type's default.
    /// </summary>
    public class LocalStorage : ILocalStorage
    {
        private readonly IJsonService _jsonService;

        public LocalStorage(IJsonService jsonService)
        {
            _jsonService = jsonService;
            BlobCache.ApplicationName = Constants.APP_DIRECTORY;
        }

        /// <summary>
        /// Set when the user has no game left to play; kept in memory only.
        /// </summary>
        public static bool IsGameOver { get; set; }

        public async Task<T> GetObjectAsync<T>(string key)
        {
            try
            {
                var data = await BlobCache.UserAccount.Get(key);
                return _jsonService.DeserializeObject<T>(Encoding.UTF8.GetString(data));
            }
            catch (KeyNotFoundException)
            {
                return default(T);
            }
        }

        public Task InsertObjectAsync<T>(string key, T value)
        {
            return BlobCache.UserAccount.Insert(key, Encoding.UTF8.GetBytes(_jsonService.SerializeObject(value)));
        }

        public Task RemoveObjectAsync(string key)
        {
            return BlobCache.UserAccount.Invalidate(key);
        }

        public Task InvalidateAllAsync()
        {
            return BlobCache.UserAccount.InvalidateAll();
        }
    }
}
