using System;
using System.Threading.Tasks;

namespace Credits.Services
{
    /// <summary>
    /// Cache keyed by string; the value factory runs only when the entry is missing or older than
    /// its expiration period.
    /// </summary>
    public interface IDiskCacheService
    {
        /// <summary>
        /// Method for accaccing local chache object and wait  to update object if chache is out of date
        /// Attention! this object vor me only if you have o connection or this object mostly don't change
        /// </summary> 
        /// <typeparam name="T">Returning object type</typeparam>
        /// <param name="key">Unique key</param>
        /// <param name="expiration">Period when cach value will be removed (will think that data is old) and retrive new data</param>
        /// <param name="valFunc">Function tru obtain new value</param>
        Task<T> GetAsync<T>(string key, Func<Task<T>> valFunc, TimeSpan expiration);
    }
}
