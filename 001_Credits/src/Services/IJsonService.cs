/*
 * Turns any object into a string, and a string back into a caller-chosen type T.
 */
namespace Credits.Services
{
    public interface IJsonService
    {
        string SerializeObject(object value);

        T DeserializeObject<T>(string value);
    }
}
