using System;
using Xamarin.Forms.Maps;

namespace Credits.Framework.Extentions
{
    public static class GeoExtensions
    {
        /// <summary>
        /// Great-circle distance between two points given in degrees; unit 'M' miles, 'K'
        /// kilometres, 'N' nautical miles.
        /// </summary>
        public static double GetDistance(this double lat1, double lon1, double lat2, double lon2, char unit)
        {
            var cos = Math.Sin(ToRadians(lat1)) * Math.Sin(ToRadians(lat2))
                      + Math.Cos(ToRadians(lat1)) * Math.Cos(ToRadians(lat2)) * Math.Cos(ToRadians(lon1 - lon2));
            var miles = Math.Acos(Math.Min(1, cos)) * 180 / Math.PI * 60 * 1.1515;

            switch (unit)
            {
                case 'K':
                    return miles * 1.609344;
                case 'N':
                    return miles * 0.8684;
                default:
                    return miles;
            }
        }

        /// <summary>
        /// Bearing in degrees (0 = north, clockwise) of this position as seen from origin.
        /// </summary>
        public static double BearingFrom(this Position position, Position origin)
        {
            var lat1 = ToRadians(origin.Latitude);
            var lat2 = ToRadians(position.Latitude);
            var dLon = ToRadians(position.Longitude - origin.Longitude);

            var y = Math.Sin(dLon) * Math.Cos(lat2);
            var x = Math.Cos(lat1) * Math.Sin(lat2) - Math.Sin(lat1) * Math.Cos(lat2) * Math.Cos(dLon);

            return (Math.Atan2(y, x) * 180 / Math.PI + 360) % 360;
        }

        private static double ToRadians(double degrees)
        {
            return degrees * Math.PI / 180;
        }
    }
}
