using Newtonsoft.Json;

namespace AlraLio.Abstractions.Serialization
{
    /// <summary>
    /// Shared JSON settings. KnowAllTypes reads the $type names a value was written with
    /// (TypeNameHandling.Objects), so it comes back as the concrete type it was written from.
    /// </summary>
    public static class SerializerSettings
    {
        public static JsonSerializerSettings KnowAllTypes => new JsonSerializerSettings
        {
            TypeNameHandling = TypeNameHandling.Objects
        };
    }
}
