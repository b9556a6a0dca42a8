/*
 * Looks up positions and reports each outcome as an AOResult instead of throwing: success with a
 * Position, failure when no position came back, or an error holding the exception under a code
 * named after the method. The device fix comes from the injected geolocator with a 10-second
 * limit. An address goes through a new Xamarin.Forms.Maps Geocoder on each call, and only its
 * first match is kept.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Plugin.Geolocator.Abstractions;

namespace Credits.Services
{
    /// <summary>
    /// The device's position and the position of an address. No fix or an unknown address gives a
    /// result without a position, not an exception.
    /// </summary>
    public class LocationService : ILocationService
    {
        private readonly IGeolocator _geolocator;

        public LocationService(IGeolocator geolocator)
        {
            _geolocator = geolocator;
        }

        public async Task<AOResult<Position>> GetCurrentLocationAsync()
        {
            var res = new AOResult<Position>();
            try
            {
                var position = await _geolocator.GetPositionAsync(TimeSpan.FromSeconds(10));
                if (position != null) res.SetSuccess(position);
                else res.SetFailure();
            }
            catch (Exception ex)
            {
                res.SetError("GetCurrentLocationAsync_exception", ex.Message, ex);
            }
            return res;
        }

        public async Task<AOResult<Position>> GetLocationByStringAsync(string name)
        {
            var res = new AOResult<Position>();
            try
            {
                var positions = await new Xamarin.Forms.Maps.Geocoder().GetPositionsForAddressAsync(name);
                // The plugin's Position is a class, so an address with no matches yields null here
                // and ends as a failure.
                var position = positions.Select(p => new Position(p.Latitude, p.Longitude)).FirstOrDefault();
                if (position != null) res.SetSuccess(position);
                else res.SetFailure();
            }
            catch (Exception ex)
            {
                res.SetError("GetLocationByStringAsync_exception", ex.Message, ex);
            }
            return res;
        }
    }
}
