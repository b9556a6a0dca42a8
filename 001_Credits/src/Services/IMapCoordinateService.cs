using System.Threading.Tasks;

namespace Credits.Services
{
    /// <summary>
    /// Open map by the coordinates
    /// </summary>
    public interface IMapCoordinateService
    {
        /// <summary>
        /// Coordinates are passed as strings, so callers must format them in an invariant culture.
        /// </summary>
        Task<AOResult> GoToMapByCoordinatesAsync(string latitude, string longitude);
    }
}
