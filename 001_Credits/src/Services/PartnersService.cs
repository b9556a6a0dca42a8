/*
 * Fetches partner lists from the server around the device's current position, with or without a
 * category filter, and builds the list of partner categories locally. Each method fills an
 * AOResult. Returned data means success, a server answer that is not successful means failure, and
 * any thrown exception becomes an error holding its message. The two nearby lookups follow the
 * same steps: read the location, format the coordinates with en-US rules, put them in the query
 * string, then send a GET.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;
using Credits.Models;
using Plugin.Geolocator.Abstractions;

namespace Credits.Services
{
    public class PartnersService : BaseServiceWithAuthorization, IPartnersService
    {
        private readonly IRestService _restService;
        private readonly ILocalStorage _localStorage;
        /// <summary>
        /// Supplies the current position that both nearby queries put into their URLs.
        /// </summary>
        private readonly ILocationService _locationService;

        public PartnersService(IRestService restService, ILocalStorage localStorage, ILocationService locationService)
            : base(restService, localStorage)
        {
            _restService = restService;
            _localStorage = localStorage;
            _locationService = locationService;
        }

        /// <summary>
        /// Asks for partners around the current position with no category filter.
        /// </summary>
        public async Task<AOResult<IList<PartnerModel>>> GetPartnersNearbyAsync()
        {
            AOResult<IList<PartnerModel>> res = new AOResult<IList<PartnerModel>>();

            try
            {
                string url = "Partners/getAllPartnersNearby?lattitude={0}&longtitude={1}";
                // The location has to be awaited first, because the URL cannot be built without
                // its coordinates.
                AOResult<Position> location = await _locationService.GetCurrentLocationAsync();

                // Using en-US keeps a point as the decimal separator. For example, 52.37 becomes
                // "52.37", not "52,37" as a comma-decimal culture such as nl-NL would write it in
                // the query value.
                string latitude = Convert.ToString(location.Result.Latitude, new CultureInfo("en-US"));
                string longitude = Convert.ToString(location.Result.Longitude, new CultureInfo("en-US"));

                // Fills {0} and {1} with the latitude and longitude strings, in that order.
                url = string.Format(url, latitude, longitude);

                // The response body is expected to be a ServerResponse wrapping the partner list.
                var response = await _restService.GetAsync<ServerResponse<IList<PartnerModel>>>(url, null);

                // The server response's own status decides; a failure answer is a failure result.
                if (response.IsSuccess)
                {
                    res.SetSuccess(response.Result);
                }
                else res.SetFailure();
            }
            catch (Exception ex)
            {
                // Exceptions from the location lookup, the request or a null response are not
                // rethrown, so callers always get a result object back.
                res.SetError("GetOffers_Exception", ex.Message, ex);
            }
            return res;
        }

        /// <summary>
        /// Same steps as the unfiltered lookup, with the category id added as a third query value.
        /// For example, categoryId 3 appends "&amp;categoryId=3".
        /// </summary>
        public async Task<AOResult<IList<PartnerModel>>> GetPartnersNearbyByCategoryAsync(int categoryId)
        {
            AOResult<IList<PartnerModel>> res = new AOResult<IList<PartnerModel>>();

            try
            {
                string url = "Partners/getAllPartnersByCategoryNearby?lattitude={0}&longtitude={1}&categoryId={2}";
                AOResult<Position> location = await _locationService.GetCurrentLocationAsync();

                string latitude = Convert.ToString(location.Result.Latitude, new CultureInfo("en-US"));
                string longitude = Convert.ToString(location.Result.Longitude, new CultureInfo("en-US"));

                url = string.Format(url, latitude, longitude, categoryId);

                var response = await _restService.GetAsync<ServerResponse<IList<PartnerModel>>>(url, null);

                if (response.IsSuccess)
                {
                    res.SetSuccess(response.Result);
                }
                else res.SetFailure();
            }
            catch (Exception ex)
            {
                // Uses the same error code as the unfiltered lookup, so the code alone does not
                // show which of the two requests failed.
                res.SetError("GetOffers_Exception", ex.Message, ex);
            }
            return res;
        }


        /// <summary>
        /// Builds seven categories in code, starting with None, and makes no network call. The
        /// Restaurants label carries the FoodAndDrinks id.
        /// </summary>
        public async Task<AOResult<IList<PartnerCategoryModel>>> GetPartnersCategoriesAsync()
        {
            AOResult<IList<PartnerCategoryModel>> res = new AOResult<IList<PartnerCategoryModel>>();
            try
            {

                // The middle argument is the id sent as categoryId to the category lookup.
                IList<PartnerCategoryModel> result = new List<PartnerCategoryModel>
                {
                    new PartnerCategoryModel(Resources.Strings.Strings.None, (int)Enums.EPartnerCategory.None, Enums.EPartnerCategory.None),
                    new PartnerCategoryModel(Resources.Strings.Strings.Living, (int)Enums.EPartnerCategory.Living, Enums.EPartnerCategory.Living),
                    new PartnerCategoryModel(Resources.Strings.Strings.Restaurants, (int)Enums.EPartnerCategory.FoodAndDrinks, Enums.EPartnerCategory.FoodAndDrinks), 
                    new PartnerCategoryModel(Resources.Strings.Strings.Shopping, (int)Enums.EPartnerCategory.Shopping, Enums.EPartnerCategory.Shopping), 
                    new PartnerCategoryModel(Resources.Strings.Strings.Travel, (int)Enums.EPartnerCategory.Travel, Enums.EPartnerCategory.Travel), 
                    new PartnerCategoryModel(Resources.Strings.Strings.Mobility, (int)Enums.EPartnerCategory.Mobility, Enums.EPartnerCategory.Mobility), 
                    new PartnerCategoryModel(Resources.Strings.Strings.Leisure, (int)Enums.EPartnerCategory.Leisure, Enums.EPartnerCategory.Leisure), 
                };

                // Wraps the local list in a ServerResponse so it goes through the same success or
                // failure step as the server-backed methods.
                var response = new ServerResponse<IList<PartnerCategoryModel>>();
                response.SetSuccess(result);

                if (response.IsSuccess)
                {
                    res.SetSuccess(response.Result);
                }
                else res.SetFailure();
            }
            catch (Exception ex)
            {
                res.SetError("GetOffersCategoriesAsync_exception", ex.Message, ex);
            }

            return res;
        }
    }
}
