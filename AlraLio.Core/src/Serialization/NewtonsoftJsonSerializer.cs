/*
 * Serializes with Json.NET's default settings. Convert returns the value unchanged when it already
 * is a T; otherwise it round-trips it through JSON.
 */
using Newtonsoft.Json;

namespace AlraLio.Core.Serialization
{
    public class NewtonsoftJsonSerializer : IJsonSerializer {
        public string Serialize(object value) {
            return JsonConvert.SerializeObject(value);
        }

        public T Deserialize<T>(string content) {
            return JsonConvert.DeserializeObject<T>(content);
        }

        public T Convert<T>(object value) {
            if (value is T result) {
                return result;
            }

            // The round trip copies members by JSON name, for example from an anonymous object
            // into a matching DTO.
            return Deserialize<T>(Serialize(value));
        }
    }
}
