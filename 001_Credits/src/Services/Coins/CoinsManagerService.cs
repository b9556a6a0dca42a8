/*
 * Coin calls for the signed-in user. GetCoinBalance reads the balance with a GET, and
 * GetCoinsForSharing posts a share and gets back the coins it earned. Both wrap the envelope in an
 * AOResult: failure with the server's message, or an error with a per-method code.
 */
using System;
using System.Threading.Tasks;
using Credits.Enums;
using Credits.Models;

namespace Credits.Services.Coins
{
    /// <summary>
    /// The signed-in user's coin balance, and the coins one share earns.
    /// </summary>
    public class CoinsManagerService : BaseServiceWithAuthorization, ICoinsManagerService
    {
        public CoinsManagerService(IRestService restService, ILocalStorage localStorage)
            : base(restService, localStorage)
        {
        }

        public async Task<AOResult<CoinBalanceModel>> GetCoinBalance()
        {
            var res = new AOResult<CoinBalanceModel>();
            try
            {
                // The balance itself sits at Result.BalanceDetails.Amount. BalanceDetails may be
                // null, and callers must allow for that.
                var response = await GetAsync<ServerResponse<CoinBalanceModel>>("Coins/balance");
                if (response != null && response.IsSuccess) res.SetSuccess(response.Result);
                else res.SetFailure(response?.Message);
            }
            catch (Exception ex)
            {
                res.SetError("GetCoinBalance_exception", ex.Message, ex);
            }
            return res;
        }

        /// <summary>
        /// Records a share to the given network; the result holds the coins it earned.
        /// </summary>
        public async Task<AOResult<CoinsForSharingModel>> GetCoinsForSharing(ESocialNetworkType type)
        {
            var res = new AOResult<CoinsForSharingModel>();
            try
            {
                // Facebook and Twitter map to their own slugs. Any other value, Instagram or not,
                // maps to SocialSlug.Instagram.
                var network = type == ESocialNetworkType.Facebook ? SocialSlug.Facebook
                    : type == ESocialNetworkType.Twitter ? SocialSlug.Twitter
                    : SocialSlug.Instagram;
                // The chosen slug is sent as the Network field.
                var response = await PostAsync<ServerResponse<CoinsForSharingModel>>("Coins/share", new { Network = network });
                if (response != null && response.IsSuccess) res.SetSuccess(response.Result);
                else res.SetFailure(response?.Message);
            }
            catch (Exception ex)
            {
                // This also covers failures while building the request, not only while sending it.
                res.SetError("GetCoinsForSharing_exception", ex.Message, ex);
            }
            return res;
        }
    }
}
