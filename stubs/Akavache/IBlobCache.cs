// Stands in for Akavache's IBlobCache: raw bytes per key, with an optional expiration.
using System;
using System.Threading.Tasks;

namespace Akavache
{
    public interface IBlobCache
    {
        /// <summary>
        /// Throws KeyNotFoundException when the key is missing or has expired.
        /// </summary>
        Task<byte[]> Get(string key);

        Task Insert(string key, byte[] data, DateTimeOffset? absoluteExpiration = null);

        Task Invalidate(string key);

        Task InvalidateAll();
    }
}
