/*
 * Converts objects to JSON text and back through Newtonsoft's static JsonConvert with no settings
 * of its own, behind the IJsonService interface.
 */
using Newtonsoft.Json;

namespace Credits.Services
{
    /// <summary>
    /// JSON conversion with Newtonsoft's defaults.
    /// </summary>
    public class JsonService : IJsonService
    {
        public string SerializeObject(object value)
        {
            return JsonConvert.SerializeObject(value);
        }

        public T DeserializeObject<T>(string value)
        {
            return JsonConvert.DeserializeObject<T>(value);
        }
    }
}
