/*
 * Wraps the account endpoints and turns every outcome into an AOResult. A server rejection or a
 * null response becomes a failure carrying the server's message. Any exception becomes an error
 * with a per-method code. Only LoginAsync and LogoutAsync touch local storage. IsAuthorizedAsync
 * reads only the stored token, and BaseServiceWithAuthorization later sends that same token as the
 * bearer header.
 */
using System;
using System.Threading.Tasks;
using Credits.Models;

namespace Credits.Services
{
    /// <summary>
    /// Sign-up, card activation, password change, sign-in and sign-out. Sign-in keeps the token,
    /// e-mail and password in local storage; sign-out removes them.
    /// </summary>
    public class AccountService : IAccountService
    {
        private readonly IRestService _restService;
        private readonly ILocalStorage _localStorage;

        public AccountService(IRestService restService, ILocalStorage localStorage)
        {
            _restService = restService;
            _localStorage = localStorage;
        }

        public async Task LogoutAsync()
        {
            // All three keys are removed. A later IsAuthorizedAsync then finds no token and
            // returns false.
            await _localStorage.RemoveObjectAsync(Constants.StorageKeys.AUTH_TOKEN);
            await _localStorage.RemoveObjectAsync(Constants.StorageKeys.USER_EMAIL);
            await _localStorage.RemoveObjectAsync(Constants.StorageKeys.USER_PASSWORD);
            // This static flag outlives any service instance, so it is reset here as well.
            LocalStorage.IsGameOver = false;
        }

        /// <summary>
        /// Wrong credentials give a failure without an exception.
        /// </summary>
        public async Task<AOResult<AuthorizationTokenModel>> LoginAsync(string email, string password)
        {
            var res = new AOResult<AuthorizationTokenModel>();
            try
            {
                // The anonymous object becomes the JSON body. This request carries no
                // Authorization header.
                var response = await _restService.PostAsync<ServerResponse<AuthorizationTokenModel>>("Account/login", new { Email = email, Password = password });
                // A null response counts as a failure. Its message is then null as well.
                if (response != null && response.IsSuccess)
                {
                    // The writes happen only after a successful response, so a failed login leaves
                    // any earlier stored values untouched.
                    await _localStorage.InsertObjectAsync(Constants.StorageKeys.AUTH_TOKEN, response.Result);
                    await _localStorage.InsertObjectAsync(Constants.StorageKeys.USER_EMAIL, email);
                    await _localStorage.InsertObjectAsync(Constants.StorageKeys.USER_PASSWORD, password);
                    res.SetSuccess(response.Result);
                }
                else res.SetFailure(response?.Message);
            }
            catch (Exception ex)
            {
                // This also catches failures of the storage writes above. The result is then an
                // error even if some keys were already written.
                res.SetError("LoginAsync_exception", ex.Message, ex);
            }
            return res;
        }

        /// <summary>
        /// The new account's card number and activation code come back in the result.
        /// </summary>
        public async Task<AOResult<AuthorizationTokenModel>> CreateNewUserAsync(string firstName, string email, string password)
        {
            var res = new AOResult<AuthorizationTokenModel>();
            try
            {
                var response = await _restService.PostAsync<ServerResponse<AuthorizationTokenModel>>("Account/register", new { FirstName = firstName, Email = email, Password = password });
                // Nothing is stored on sign-up, so IsAuthorizedAsync stays false until LoginAsync
                // succeeds.
                if (response != null && response.IsSuccess) res.SetSuccess(response.Result);
                else res.SetFailure(response?.Message);
            }
            catch (Exception ex)
            {
                res.SetError("CreateNewUserAsync_exception", ex.Message, ex);
            }
            return res;
        }

        public async Task<bool> IsAuthorizedAsync()
        {
            var token = await _localStorage.GetObjectAsync<AuthorizationTokenModel>(Constants.StorageKeys.AUTH_TOKEN);
            // Only the local copy is checked, and the server is never asked. A missing model or an
            // empty Token gives false.
            return !string.IsNullOrEmpty(token?.Token);
        }

        public Task<AOResult> CardActivationAsync(string cardNumber, string activationCode)
        {
            // The error code names the public method, so logs show which operation failed.
            return PostAsync("Account/activateCard", new { CardNumber = cardNumber, ActivationCode = activationCode }, "CardActivationAsync_exception");
        }

        public Task<AOResult> ChangePasswordAsync(string userEmail, string oldPassword, string newPassword)
        {
            return PostAsync("Account/changePassword", new { Email = userEmail, OldPassword = oldPassword, NewPassword = newPassword }, "ChangePasswordAsync_exception");
        }

        /// <summary>
        /// Shared by the calls whose envelope has no payload: success or failure only, with the
        /// message on failure.
        /// </summary>
        private async Task<AOResult> PostAsync(string resource, object requestBody, string errorCode)
        {
            var res = new AOResult();
            try
            {
                var response = await _restService.PostAsync<ServerResponse>(resource, requestBody);
                if (response != null && response.IsSuccess) res.SetSuccess();
                else res.SetFailure(response?.Message);
            }
            catch (Exception ex)
            {
                res.SetError(errorCode, ex.Message, ex);
            }
            return res;
        }
    }
}
