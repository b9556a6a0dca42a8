// Stands in for Plugin.Geolocator.Abstractions: the geolocator interface, a position and the
// error reported when there is no fix.
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Plugin.Geolocator.Abstractions
{
    /// <summary>
    /// Only GetPositionAsync is declared; the plugin's interface also has availability checks and
    /// position listening.
    /// </summary>
    public interface IGeolocator
    {
        Task<Position> GetPositionAsync(TimeSpan? timeout = null, CancellationToken? token = null, bool includeHeading = false);
    }

    public class Position
    {
        public Position()
        {
        }

        public Position(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public double Latitude { get; set; }

        public double Longitude { get; set; }
    }

    public enum GeolocationError
    {
        PositionUnavailable,
        Unauthorized
    }

    public class GeolocationException : Exception
    {
        public GeolocationException(GeolocationError error)
            : base("A geolocation error occurred: " + error)
        {
            Error = error;
        }

        public GeolocationError Error { get; }
    }
}
