using Newtonsoft.Json;

namespace AlraLio.Abstractions.Serialization
{
    /// <summary>
    /// JSON conversion that honours the $type names written with TypeNameHandling.All, so a value
    /// comes back as the concrete type it was written from.
    /// </summary>
    public static class TypedJsonConvert
    {
        private static readonly JsonSerializerSettings _settings = new JsonSerializerSettings
        {
            TypeNameHandling = TypeNameHandling.All
        };

        public static T DeserializeObject<T>(string json) => JsonConvert.DeserializeObject<T>(json, _settings);
    }
}
