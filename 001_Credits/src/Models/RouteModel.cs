/*
 * Classes that mirror the Google Directions JSON. The lowercase properties match their JSON names
 * directly, because Json.NET matches member names case-insensitively by default. JsonProperty maps
 * the snake-case fields onto PascalCase names.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Credits.Models
{
    /// <summary>
    /// Google Directions answer.
    /// </summary>
    public class RouteModel
    {
        public string status { get; set; }

        [JsonProperty("routes")]
        public List<RouteItemModel> Routes { get; set; }
    }

    public class RouteItemModel
    {
        public List<LegModel> legs { get; set; }

        /// <summary>
        /// overview_polyline.points holds the whole route in Google's encoded polyline format.
        /// </summary>
        [JsonProperty("overview_polyline")]
        public PolylineModel OverviewPolyline { get; set; }
    }

    public class PolylineModel
    {
        [JsonProperty("points")]
        public string Points { get; set; }
    }

    public class LegModel
    {
        public List<Step> steps { get; set; }
    }

    public class Step
    {
        public string html_instructions { get; set; }
        public TextValueModel distance { get; set; }
        public TextValueModel duration { get; set; }
    }

    public class TextValueModel
    {
        /// <summary>
        /// Only the human-readable text is read. Any other fields of the distance and duration
        /// objects are ignored on deserialization.
        /// </summary>
        public string text { get; set; }
    }
}
