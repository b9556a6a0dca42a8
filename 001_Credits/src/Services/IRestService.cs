using System.Collections.Generic;
using System.Threading.Tasks;
using Credits.Enums;
using Newtonsoft.Json;

namespace Credits.Services
{
    /// <summary>
    /// Thin HTTP client; each call deserializes the JSON response body into T.
    /// </summary>
    public interface IRestService
    {
        /// <summary>
        /// Method for REST GET requests
        /// <remarks>Account controller must be init before use it</remarks>
        /// </summary>
        /// <typeparam name="T">Object on which the system deserialize the responsed json string</typeparam>
        /// <param name="resource">The path to the resource, for exmple = api/VersionUpdate/Android/V_17_2_1</param>
        /// <param name="additionalHeaders">Additional headers to request</param>
        Task<T> GetAsync<T>(string resource, Dictionary<string,string> additionalHeaders = null);

        /// <summary>
        /// Method for REST PUT requests
        /// </summary>
        /// <typeparam name="T">Object on which the system deserialize the responsed json string</typeparam>
        /// <param name="resource">The path to the resource, for exmple = api/VersionUpdate/Android/V_17_2_1</param>
        /// <param name="requestBody">The object, for putting to the unique resource. This object will be convert to json string</param>
        /// <param name="additionalHeaders">Additional headers to request</param>
        Task<T> PutAsync<T>(string resource, object requestBody, Dictionary<string, string> additionalHeaders= null);

        /// <summary>
        /// Method for REST DELETE requests
        /// </summary>
        /// <typeparam name="T">Object on which the system deserialize the responsed json string</typeparam>
        /// <param name="resource">The path to the resource, for exmple = api/VersionUpdate/Android/V_17_2_1</param>
        /// <param name="additionalHeaders">Additional headers to request</param>
        Task<T> DeleteAsync<T>(string resource, Dictionary<string, string> additionalHeaders = null);

        /// <summary>
        /// Method for REST DELETE requests
        /// </summary>
        /// <typeparam name="T">Object on which the system deserialize the responsed json string</typeparam>
        /// <param name="resource">The path to the resource, for exmple = api/VersionUpdate/Android/V_17_2_1</param>
        /// <param name="requestBody">The object, for deletion to the unique resource. This object will be convert to json string</param>
        /// <param name="additionalHeaders">Additional headers to request</param>
        Task<T> DeleteAsync<T>(string resource, object requestBody, Dictionary<string,string> additionalHeaders = null);

        /// <summary>
        /// Method for REST POST requests
        /// </summary>
        /// <typeparam name="T">Object on which the system deserialize the responsed json string</typeparam>
        /// <param name="resource">The path to the resource, for exmple = api/VersionUpdate/Android/V_17_2_1</param>
        /// <param name="requestBody">The object, for unloading to the service. It will be convert to json string</param>
        /// <param name="additionalHeaders">Additional headers to request</param>
        Task<T> PostAsync<T>(string resource, object requestBody, Dictionary<string, string> additionalHeaders = null);

        /// <summary>
        /// Async get method with caching responses
        /// </summary>
        /// <typeparam name="T">Model type</typeparam>
        /// <param name="resource">The path to the resource</param>
        /// <param name="expiration">Period when cach value will be removed (will think that data is old) and retrive new data</param>
        /// <param name="storageType">Point where we have to store data</param>
        /// <param name="additionalHeaders">Additional headers to request</param>
        Task<T> GetAsyncWithCache<T>(string resource, System.TimeSpan expiration, EStorageType storageType, Dictionary<string, string> additionalHeaders = null);
    }
}
