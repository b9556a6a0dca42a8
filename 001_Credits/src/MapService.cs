/*
 * Requests a route between two positions from the Google Directions web service and turns the
 * reply into text steps and map positions. GetRouteAsync builds the query, deserializes the JSON,
 * converts the first leg's steps and decodes the overview polyline. Both outputs are kept in the
 * public Steps and RouteCoordinates properties, which each call overwrites; the coordinates are
 * also returned in an AOResult. Exceptions are caught and reported as an error result.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Net.Http;
using System.Threading.Tasks;
using Acr.UserDialogs;
using Credits.Enums;
using Credits.Helpers;
using Credits.Models;
using Newtonsoft.Json;
using Xamarin.Forms.Maps;

namespace Credits
{
    public class MapService : IMapService
    {
        #region Properties
        private IUserDialogs _userDialogs;

        /// <summary>
        /// Placeholders: origin, destination, an optional mode fragment that ends in '&amp;', and
        /// the key.
        /// </summary>
        static readonly string GoogleRouteUrl = "maps/api/directions/json?origin={0}&destination={1}&{2}key={3}";

        static readonly string GoogleApiKey = "<GOOGLE_API_KEY>";

        public ObservableCollection<RouteStepModel> Steps { get; set; } = new ObservableCollection<RouteStepModel>();

        public List<Position> RouteCoordinates { get; set; } = new List<Position>();
        #endregion

        #region Constructors

        public MapService(IUserDialogs userDialogs)
        {
            _userDialogs = userDialogs;
        }
        #endregion

        #region Public Methods
        public async Task<AOResult<List<Position>>> GetRouteAsync(Position startPosition, Position endPosition, NavigationModeEnum mode = NavigationModeEnum.CarMode)
        {
            AOResult<List<Position>> res = new AOResult<List<Position>>(nameof(GetRouteAsync));

            try
            {
                // Forcing '.' as decimal separator keeps the query valid when the device culture
                // writes decimals with a comma.
                NumberFormatInfo numberFormatInfo = new NumberFormatInfo();
                numberFormatInfo.NumberDecimalSeparator = ".";

                string origin = string.Format("{0}, {1}", startPosition.Latitude.ToString(numberFormatInfo), startPosition.Longitude.ToString(numberFormatInfo));
                string destination = string.Format("{0}, {1}", endPosition.Latitude.ToString(numberFormatInfo), endPosition.Longitude.ToString(numberFormatInfo));
                string requestUrl = string.Format(Constants.GOOGLE_MAPS_URL + GoogleRouteUrl, origin, destination, CreateCorrectStringMode(mode), GoogleApiKey);

                using var client = new HttpClient(new HttpClientHandler());
                using HttpResponseMessage response = await client.GetAsync(requestUrl);
                // A non-success status throws here and becomes an error result in the catch block.
                response.EnsureSuccessStatusCode();

                var result = JsonConvert.DeserializeObject<RouteModel>(await response.Content.ReadAsStringAsync());

                // Anything but ZERO_RESULTS reads the first route's first leg; with no route both
                // properties are reset to empty.
                if (result.status != "ZERO_RESULTS")
                {
                    var steps = result.Routes[0].legs[0].steps;
                    Steps = ConvertStepsToListOfRouteStepModel(steps);
                    if (result != null)
                    {
                        RouteCoordinates = DecodePolyline(result.Routes[0].OverviewPolyline.Points);
                    }
                }
                else
                {
                    Steps = new ObservableCollection<RouteStepModel>();
                    RouteCoordinates = new List<Position>();
                }

                res.SetSuccess(RouteCoordinates);
            }
            catch (Exception ex)
            {
                // Properties keep whatever was assigned before the throw.
                res.SetError(nameof(GetRouteAsync) + "_Exception", ex.Message, ex);
            }
            return res;
        }

        private string CreateCorrectStringMode(NavigationModeEnum mode)
        {
            // Car mode and unknown values add no fragment, leaving the service's default travel
            // mode.
            switch (mode)
            {
                case NavigationModeEnum.CarMode:
                    return "";
                case NavigationModeEnum.BusMode:
                    return "mode=transit&";
                case NavigationModeEnum.CycleMode:
                    return "mode=bicycling&";
                case NavigationModeEnum.OnFootMode:
                    return "mode=walking&";
                default:
                    return "";
            }
        }

        private ObservableCollection<RouteStepModel> ConvertStepsToListOfRouteStepModel(IList<Step> steps)
        {
            var list = new ObservableCollection<RouteStepModel>();

            foreach (var model in steps)
            {
                var value = new RouteStepModel();
                // Instructions arrive as HTML and are reduced to text; distance and duration keep
                // the service's display text.
                value.Instructions = model.html_instructions.StripHTML();
                value.Distance = model.distance.text;
                value.Duration = model.duration.text;
                list.Add(value);
            }
            return list;
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Decodes an encoded Polyline string into a list of map positions.
        /// </summary>
        /// <param name="encodedPoints">The encoded points.</param>
        private static List<Position> DecodePolyline(string encodedPoints)
        {
            // GetRouteAsync turns this exception into an error result.
            if (string.IsNullOrEmpty(encodedPoints))
            {
                throw new ArgumentNullException("encodedPoints");
            }

            var polylineChars = encodedPoints.ToCharArray();
            var index = 0;

            // Running totals in units of 0.00001 degrees, since each encoded value is a difference
            // from the previous point.
            var currentLat = 0;
            var currentLng = 0;
            int next5Bits;
            int sum;
            int shifter;

            var coordinates = new List<Position>();

            while (index < polylineChars.Length)
            {
                // calculate next
                sum = 0;
                shifter = 0;
                do
                {
                    // Each character minus 63 gives six bits: the low five are data, added least
                    // significant first, and 32 means another chunk follows; 'A' (65) gives 2, one
                    // chunk with sum 2.
                    next5Bits = polylineChars[index++] - 63;
                    sum |= (next5Bits & 31) << shifter;
                    shifter += 5;
                } while (next5Bits >= 32 && index < polylineChars.Length);

                // If the latitude used up the string, no half-formed point is added.
                if (index >= polylineChars.Length)
                    break;

                // The lowest bit is the sign: sum 2 gives +1, sum 3 gives ~1 = -2, so 'A' adds
                // 0.00001 degrees.
                currentLat += (sum & 1) == 1 ? ~(sum >> 1) : (sum >> 1);

                //calculate next
                sum = 0;
                shifter = 0;
                do
                {
                    next5Bits = polylineChars[index++] - 63;
                    sum |= (next5Bits & 31) << shifter;
                    shifter += 5;
                } while (next5Bits >= 32 && index < polylineChars.Length);

                // The loop ends here only if the text stopped while a chunk still announced more.
                if (index >= polylineChars.Length && next5Bits >= 32)
                    break;

                currentLng += (sum & 1) == 1 ? ~(sum >> 1) : (sum >> 1);

                coordinates.Add(new Position(Convert.ToDouble(currentLat) / 100000.0, Convert.ToDouble(currentLng) / 100000.0));
            }

            return coordinates;
        }
        #endregion
    }
}
