using System.Threading.Tasks;

namespace Credits.Services
{
    /// <summary>
    /// Persistent key/value store; values are serialized per key, so a key must always be read back
    /// with the type it was stored as.
    /// </summary>
    public interface ILocalStorage
    {
        /// <summary>
        /// Method for obtainig object from local storage
        /// </summary>
        /// <typeparam name="T">Type of object</typeparam>
        /// <param name="key">Key of this object</param>
        /// <returns>Object of <see cref="T"/> type</returns>
        Task<T> GetObjectAsync<T>(string key);

        /// <summary>
        /// Method for inserting object to local storage
        /// </summary>
        /// <typeparam name="T">Type of object</typeparam>
        /// <param name="key">Unique key</param>
        /// <param name="value">Object to insert</param>
        Task InsertObjectAsync<T>(string key, T value);

        /// <summary>
        /// Removing object from local storage
        /// </summary>
        /// <param name="key">Unique key</param>
        Task RemoveObjectAsync(string key);

        /// <summary>
        /// Full clear local storage
        /// </summary>
        Task InvalidateAllAsync();
    }
}
