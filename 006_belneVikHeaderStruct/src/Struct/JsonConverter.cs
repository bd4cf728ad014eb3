using System.Text.Json;
using belneVik.Header.Interface;

namespace belneVik.Header.Struct
{
    /// <summary>
    /// System.Text.Json with public fields included, as the wire types here are fields.
    /// </summary>
    public class JsonConverter : IJsonConverter
    {
        private static readonly JsonSerializerOptions Options = new() { IncludeFields = true };

        public string Serialize(object value) => JsonSerializer.Serialize(value, value.GetType(), Options);

        public T? Deserialize<T>(string json) => JsonSerializer.Deserialize<T>(json, Options);
    }
}
