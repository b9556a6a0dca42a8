// Stands in for Google's directions and geocoding services (maps/api/directions/json, maps/api/geocode/json):
// a straight route with its encoded polyline and great-circle distance, and the seeded partner addresses.
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace Api;

static class Google
{
    public static void Map(WebApplication app, Store store)
    {
        app.MapGet("/maps/api/directions/json", (string origin, string destination, string mode) =>
        {
            // Only "lat,lng" points are routed here; Google also takes addresses and place IDs,
            // which this stub answers with ZERO_RESULTS.
            if (!Point(origin, out var from) || !Point(destination, out var to))
                return Results.Json(new { status = "ZERO_RESULTS", routes = Array.Empty<object>() });
            // The route is one straight great-circle step timed at a fixed speed per mode, where
            // Google's service follows roads.
            var km = Store.Km(from.lat, from.lng, to.lat, to.lng);
            var kmh = mode switch { "walking" => 5.0, "bicycling" => 15.0, "transit" => 30.0, _ => 50.0 };
            var step = new { html_instructions = "Head to <b>destination</b>", distance = new { text = Distance(km) }, duration = new { text = Duration(km / kmh * 60) } };
            return Results.Json(new
            {
                status = "OK",
                routes = new[] { new { overview_polyline = new { points = Encode(from, to) }, legs = new[] { new { steps = new[] { step } } } } }
            });
        });

        // Only seeded partners whose address words all occur in the query are found; Google's
        // service geocodes any address.
        app.MapGet("/maps/api/geocode/json", (string address) =>
        {
            var text = " " + Words(address) + " ";
            bool has(params string[] parts) => parts.All(p => Words(p) is var w && w.Length > 0 && text.Contains(" " + w + " "));
            var results = store.Partners.Where(p => has(p.Address.City, p.Address.Address1, p.Address.HouseNumber) || has(p.City, p.Street))
                .Select(p => new
                {
                    formatted_address = $"{p.Address.Address1} {p.Address.HouseNumber}, {p.Address.City}",
                    geometry = new { location = new { lat = p.Latitude, lng = p.Longitude } }
                }).ToList();
            return Results.Json(new { status = results.Count > 0 ? "OK" : "ZERO_RESULTS", results });
        });
    }

    /// <summary>Lower case, commas as spaces, single spaces.</summary>
    static string Words(string s) => Regex.Replace((s ?? "").ToLowerInvariant().Replace(',', ' '), @"\s+", " ").Trim();

    static bool Point(string s, out (double lat, double lng) p)
    {
        var parts = (s ?? "").Split(',');
        p = default;
        return parts.Length == 2 && double.TryParse(parts[0], NumberStyles.Float, CultureInfo.InvariantCulture, out p.lat)
            && double.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out p.lng)
            && Math.Abs(p.lat) <= 90 && Math.Abs(p.lng) <= 180;
    }

    static string Distance(double km) =>
        km >= 1 ? string.Create(CultureInfo.InvariantCulture, $"{km:0.#} km") : $"{Math.Round(km * 1000)} m";

    static string Duration(double minutes)
    {
        int m = Math.Max(1, (int)Math.Round(minutes)), h = m / 60;
        string mins = m % 60 == 0 ? "" : m % 60 == 1 ? "1 min" : $"{m % 60} mins";
        return (h == 0 ? mins : (h == 1 ? "1 hour " : $"{h} hours ") + mins).Trim();
    }

    /// <summary>Google's encoded polyline (precision 1e5) of the given points.</summary>
    static string Encode(params (double lat, double lng)[] points)
    {
        var sb = new StringBuilder();
        long lastLat = 0, lastLng = 0;
        foreach (var (lat, lng) in points)
        {
            long a = (long)Math.Round(lat * 1e5), b = (long)Math.Round(lng * 1e5);
            Put(sb, a - lastLat); Put(sb, b - lastLng);
            (lastLat, lastLng) = (a, b);
        }
        return sb.ToString();
    }

    static void Put(StringBuilder sb, long v)
    {
        v = v < 0 ? ~(v << 1) : v << 1;
        for (; v >= 0x20; v >>= 5) sb.Append((char)((0x20 | (v & 0x1f)) + 63));
        sb.Append((char)(v + 63));
    }
}
