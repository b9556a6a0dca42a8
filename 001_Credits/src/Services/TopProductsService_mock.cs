/*
 * Requests the top products with a POST that carries a fixed language and count, and wraps the
 * outcome in an AOResult.
 */
using Credits.Models;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace Credits.Services
{
    public class TopProductsService_mock : BaseServiceWithAuthorization, ITopProductService
    {
        private IRestService _restService;
        private ICultureService _cultureService;

        public TopProductsService_mock(IRestService restService, ILocalStorage localStorage, ICultureService cultureService)
            : base(restService, localStorage)
        {
            _restService = restService;
            _cultureService = cultureService;
        }

        public async Task<AOResult<IList<TopProductModel>>> GetTopProductsAsync()
        {
            AOResult<IList<TopProductModel>> res = new AOResult<IList<TopProductModel>>();
            try
            {
                var url = "Product/getTopProducts";

                // The language is fixed at "nl-NL" and the count at 30; _cultureService is not
                // consulted for either.
                var myData = new { lang = "nl-NL", topX = 30 };

                var response = await _restService.PostAsync<ServerResponse<IList<TopProductModel>>>(url, myData, null);

                // Calls SetSuccess on the server response with its own Result before IsSuccess is
                // read. If the response is null, this line throws and control goes to the catch.
                response.SetSuccess(response.Result);
                if (response.IsSuccess)
                {
                    res.SetSuccess(response.Result);
                }
                else res.SetFailure();
            }
            catch (Exception ex)
            {
                // Any exception ends here as an error result instead of propagating to the caller.
                res.SetError("GetTopProductsAsync_exception", ex.Message, ex);
            }

            return res;
        }
    }
}
