/*
 * Reads and updates the signed-in user's profile with the GetAsync and PutAsync helpers inherited
 * from BaseServiceWithAuthorization, both at the "profile" path. A read also copies the barcode
 * from the stored authorization token into the profile's card number. Each call returns an
 * AOResult: success, failure for a null or unsuccessful response, or an error for a thrown
 * exception.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Credits.Models;


namespace Credits.Services
{
    public class UserService : BaseServiceWithAuthorization, IUserService
    {
        private readonly IRestService _restService;
        private readonly ILocalStorage _localStorage;

        public UserService(IRestService restService, ILocalStorage localStorage)
            : base(restService, localStorage)
        {
            _restService = restService;
            _localStorage = localStorage;
        }


        public async Task<AOResult<UserModel>> GetUserProfileInfoAsync()
        {
            AOResult<UserModel> res = new AOResult<UserModel>();
            try
            {
                // The token is read before the request. If it is null, reading token.Barcode below
                // throws, and the call ends as an error result.
                var token = await _localStorage.GetObjectAsync<AuthorizationTokenModel>(Constants.StorageKeys.AUTH_TOKEN);

                var url = "profile";
                var response = await GetAsync<ServerResponse<UserModel>>(url);
                if (response != null && response.IsSuccess)
                {
                    // Overwrites the profile's CardNumber with the token's barcode before the
                    // model is handed back.
                    response.Result.CardNumber = token.Barcode;
                    res.SetSuccess(response.Result);
                }
                else res.SetFailure();
            }
            catch (Exception ex)
            {
                res.SetError("GetUserProfileInfoAsync_exception", ex.Message, ex);
            }

            return res;
        }



        /// <summary>
        /// Always reports that a card exists, without any lookup.
        /// </summary>
        public Task<bool> GetUserCardExistsAsync()
        {
            return Task.FromResult(true);
        }



        public async Task<AOResult> UpdateUserProfileInfoAsync(UserModel userInfo)
        {
            AOResult res = new AOResult();
            try
            {
                var url = "profile";
                // Sends the whole userInfo object as the PUT body. The null check that follows
                // turns a missing response into a failure.
                var response = await PutAsync<ServerResponse>(url, userInfo, null);
                if (response != null && response.IsSuccess)
                {
                    res.SetSuccess();
                }
                else res.SetFailure();
            }
            catch (Exception ex)
            {
                res.SetError("UpdateUserProfileInfoAsync_exception", ex.Message, ex);
            }

            return res;
        }

    }
}
