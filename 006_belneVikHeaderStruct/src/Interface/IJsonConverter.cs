/*
 * Serializes objects to JSON text and deserializes JSON into T, possibly null.
 */
namespace belneVik.Header.Interface
{
    public interface IJsonConverter
    {
        string Serialize(object value);
        T? Deserialize<T>(string json);
    }
}
