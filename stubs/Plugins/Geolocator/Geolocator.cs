// Stands in for Plugin.Geolocator: the device's position fix comes from the setting CREDITS_GPS
// ("lat,lng"), read at each call; without it the device has no fix.
using System;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;
using Plugin.Geolocator.Abstractions;

namespace Plugin.Geolocator
{
    public static class CrossGeolocator
    {
        public static IGeolocator Current { get; } = new Geolocator();
    }

    internal class Geolocator : IGeolocator
    {
        public Task<Position> GetPositionAsync(TimeSpan? timeout = null, CancellationToken? token = null, bool includeHeading = false)
        {
            var parts = (Environment.GetEnvironmentVariable("CREDITS_GPS") ?? "").Split(',');
            if (parts.Length == 2
                && double.TryParse(parts[0], NumberStyles.Float, CultureInfo.InvariantCulture, out var lat)
                && double.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var lng))
            {
                return Task.FromResult(new Position(lat, lng));
            }
            return Task.FromException<Position>(new GeolocationException(GeolocationError.PositionUnavailable));
        }
    }
}
