using System.Threading.Tasks;
using Plugin.Geolocator.Abstractions;

namespace Credits.Services
{
    /// <summary>
    /// Location lookups; failures such as denied permission come back in the result, not as
    /// exceptions.
    /// </summary>
    public interface ILocationService
    {
        /// <summary>
        /// Get current user location
        /// </summary>
        Task<AOResult<Position>> GetCurrentLocationAsync();

        /// <summary>
        /// Get location by string
        /// </summary>
        /// <param name="name">Location name</param>
        Task<AOResult<Position>> GetLocationByStringAsync(string name);
    }
}
