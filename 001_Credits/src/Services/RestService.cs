/*
 * Sends every request through one static HttpClient to Constants.EVVIMEX_BASE_URL joined with a
 * relative resource. Any body is serialized to JSON, and the response text is deserialized into T.
 * The verb methods only choose the HTTP method and pass on to SendAsync. GetAsyncWithCache puts
 * either the disk cache service or a static in-memory dictionary in front of GetAsync. A
 * non-success status throws, so callers see exceptions rather than an empty result.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Credits.Enums;

namespace Credits.Services
{
    /// <summary>
    /// HTTP calls on resources relative to Constants.EVVIMEX_BASE_URL, with JSON bodies both ways.
    /// </summary>
    public class RestService : IRestService
    {
        private static readonly HttpClient _httpClient = new HttpClient();
        /// <summary>
        /// Shared by all instances and keyed by resource alone, so headers are not part of the key.
        /// Each entry holds its expiry time and the value as object.
        /// </summary>
        private static readonly Dictionary<string, Tuple<DateTimeOffset, object>> _memoryCache = new Dictionary<string, Tuple<DateTimeOffset, object>>();

        private readonly IJsonService _jsonService;
        private readonly IDiskCacheService _diskCacheService;

        public RestService(IJsonService jsonService, IDiskCacheService diskCacheService)
        {
            _jsonService = jsonService;
            _diskCacheService = diskCacheService;
        }

        public Task<T> GetAsync<T>(string resource, Dictionary<string, string> additionalHeaders = null)
        {
            return SendAsync<T>(HttpMethod.Get, resource, null, additionalHeaders);
        }

        public Task<T> PutAsync<T>(string resource, object requestBody, Dictionary<string, string> additionalHeaders = null)
        {
            return SendAsync<T>(HttpMethod.Put, resource, requestBody, additionalHeaders);
        }

        public Task<T> DeleteAsync<T>(string resource, Dictionary<string, string> additionalHeaders = null)
        {
            return SendAsync<T>(HttpMethod.Delete, resource, null, additionalHeaders);
        }

        public Task<T> DeleteAsync<T>(string resource, object requestBody, Dictionary<string, string> additionalHeaders = null)
        {
            return SendAsync<T>(HttpMethod.Delete, resource, requestBody, additionalHeaders);
        }

        public Task<T> PostAsync<T>(string resource, object requestBody, Dictionary<string, string> additionalHeaders = null)
        {
            return SendAsync<T>(HttpMethod.Post, resource, requestBody, additionalHeaders);
        }

        /// <summary>
        /// GET answered from the cache (memory or disk) until it is older than the expiration.
        /// </summary>
        public async Task<T> GetAsyncWithCache<T>(string resource, TimeSpan expiration, EStorageType storageType, Dictionary<string, string> additionalHeaders = null)
        {
            if (storageType == EStorageType.Disk)
            {
                return await _diskCacheService.GetAsync(resource, () => GetAsync<T>(resource, additionalHeaders), expiration);
            }

            // No await can sit inside a lock, so the lock is dropped before fetching. Two callers
            // that miss at the same moment both fetch, and the later write wins.
            lock (_memoryCache)
            {
                // Expiry is strict: with a 5-minute expiration stored at 10:00, a call at 10:04 is
                // served from memory and one at 10:05 fetches again.
                if (_memoryCache.TryGetValue(resource, out var cached) && cached.Item1 > DateTimeOffset.Now) return (T)cached.Item2;
            }
            var value = await GetAsync<T>(resource, additionalHeaders);
            // A failed fetch throws before this line, so errors are never cached.
            lock (_memoryCache) _memoryCache[resource] = Tuple.Create(DateTimeOffset.Now + expiration, (object)value);
            return value;
        }

        private async Task<T> SendAsync<T>(HttpMethod method, string resource, object requestBody, Dictionary<string, string> additionalHeaders)
        {
            var request = new HttpRequestMessage(method, Constants.EVVIMEX_BASE_URL + resource);
            if (requestBody != null)
            {
                request.Content = new StringContent(_jsonService.SerializeObject(requestBody), Encoding.UTF8, "application/json");
            }
            if (additionalHeaders != null)
            {
                // Content headers such as Content-Type are refused by request headers and dropped
                // without an error.
                foreach (var header in additionalHeaders) request.Headers.TryAddWithoutValidation(header.Key, header.Value);
            }

            var response = await _httpClient.SendAsync(request);
            response.EnsureSuccessStatusCode();
            return _jsonService.DeserializeObject<T>(await response.Content.ReadAsStringAsync());
        }
    }
}
