/*
 * Extension for the distance between two coordinates.
 */
using System;

namespace Credits.Extensions
{
    public static class GeoExtensions
    {
        /// <summary>
        /// Great-circle distance between two points given in degrees; unit 'M' miles, 'K'
        /// kilometres, 'N' nautical miles.
        /// </summary>
        public static double GetDistance(this double lat1, double lon1, double lat2, double lon2, char unit)
        {
            // Spherical law of cosines: this is the cosine of the central angle between the two
            // points.
            var cos = Math.Sin(ToRadians(lat1)) * Math.Sin(ToRadians(lat2))
                      + Math.Cos(ToRadians(lat1)) * Math.Cos(ToRadians(lat2)) * Math.Cos(ToRadians(lon1 - lon2));
            // Math.Min clamps a rounding result just above 1, which would otherwise make Acos
            // return NaN for identical points. The angle in degrees times 60 gives nautical miles,
            // and times 1.1515 gives statute miles. Example: one degree of longitude on the
            // equator comes to 60 × 1.1515 ≈ 69.09 miles.
            var miles = Math.Acos(Math.Min(1, cos)) * 180 / Math.PI * 60 * 1.1515;

            // The match is case-sensitive, so 'k', 'M' or any other character falls through to
            // miles.
            switch (unit)
            {
                case 'K':
                    // 69.09 miles × 1.609344 ≈ 111.19 km.
                    return miles * 1.609344;
                case 'N':
                    return miles * 0.8684;
                default:
                    return miles;
            }
        }

        private static double ToRadians(double degrees)
        {
            return degrees * Math.PI / 180;
        }
    }
}
