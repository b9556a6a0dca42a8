// Stands in for Xamarin.Forms.Maps' Geocoder: the device asks the geocoding service at the
// setting CREDITS_MAPS_URL (maps/api/geocode/json); without it, no address is found.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;

namespace Xamarin.Forms.Maps
{
    public class Geocoder
    {
        private static readonly HttpClient _client = new HttpClient();

        public async Task<IEnumerable<Position>> GetPositionsForAddressAsync(string address)
        {
            var root = Environment.GetEnvironmentVariable("CREDITS_MAPS_URL");
            if (string.IsNullOrEmpty(root)) return Enumerable.Empty<Position>();

            var json = await _client.GetStringAsync(root.TrimEnd('/') + "/maps/api/geocode/json?address=" + Uri.EscapeDataString(address));
            return JObject.Parse(json)["results"]
                .Select(r => r["geometry"]["location"])
                .Select(l => new Position((double)l["lat"], (double)l["lng"]))
                .ToList();
        }
    }
}
