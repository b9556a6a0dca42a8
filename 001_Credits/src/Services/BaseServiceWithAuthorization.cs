/*
 * Base for services whose requests need the signed-in user. Each of the GET, PUT and POST helpers
 * first builds a header set from the caller's optional headers plus the stored token, then hands
 * the request to IRestService. The token is read from local storage that AccountService.LoginAsync
 * writes to. Derived services only supply a resource path and a body.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Credits.Models;

namespace Credits.Services
{
    /// <summary>
    /// Base of the services whose calls need the signed-in user: each helper sends the stored
    /// token as "Authorization: Bearer token".
    /// </summary>
    public abstract class BaseServiceWithAuthorization
    {
        /// <summary>
        /// Kept for the three request helpers, which all go through AddAuthorizationAsync first.
        /// </summary>
        private readonly IRestService _restService;
        private readonly ILocalStorage _localStorage;

        protected BaseServiceWithAuthorization(IRestService restService, ILocalStorage localStorage)
        {
            _restService = restService;
            _localStorage = localStorage;
        }

        protected async Task<T> GetAsync<T>(string resource, Dictionary<string, string> additionalHeaders = null)
        {
            // The header lookup finishes before the request starts, so every request sees the
            // token stored at that moment.
            return await _restService.GetAsync<T>(resource, await AddAuthorizationAsync(additionalHeaders));
        }

        protected async Task<T> PutAsync<T>(string resource, object requestBody, Dictionary<string, string> additionalHeaders = null)
        {
            return await _restService.PutAsync<T>(resource, requestBody, await AddAuthorizationAsync(additionalHeaders));
        }

        protected async Task<T> PostAsync<T>(string resource, object requestBody, Dictionary<string, string> additionalHeaders = null)
        {
            return await _restService.PostAsync<T>(resource, requestBody, await AddAuthorizationAsync(additionalHeaders));
        }

        private async Task<Dictionary<string, string>> AddAuthorizationAsync(Dictionary<string, string> additionalHeaders)
        {
            // The caller's dictionary is copied, so adding Authorization never changes it. A null
            // argument gives an empty set.
            var headers = additionalHeaders == null ? new Dictionary<string, string>() : new Dictionary<string, string>(additionalHeaders);
            // The token is read again on every call, so a sign-in or sign-out applies to the next
            // request without rebuilding the service.
            var token = await _localStorage.GetObjectAsync<AuthorizationTokenModel>(Constants.StorageKeys.AUTH_TOKEN);
            // With no stored token the request is still sent, just without the header. A
            // caller-supplied Authorization header is overwritten.
            if (token?.Token != null) headers["Authorization"] = "Bearer " + token.Token;
            return headers;
        }
    }
}
