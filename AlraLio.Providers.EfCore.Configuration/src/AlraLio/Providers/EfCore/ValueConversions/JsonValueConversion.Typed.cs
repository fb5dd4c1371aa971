using Microsoft.EntityFrameworkCore.ChangeTracking;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using Newtonsoft.Json;

namespace AlraLio.Providers.EfCore.ValueConversions
{
    public static partial class JsonValueConversion
    {
        /// <summary>
        /// Stores the value as JSON text and reads it back as <typeparamref name="TImpl"/>.
        /// </summary>
        public static PropertyBuilder<T> HasJsonConversion<T, TImpl>(this PropertyBuilder<T> propertyBuilder,
            JsonSerializerSettings serializerSettings = null) where T : class where TImpl : T, new()
        {
            return HasJsonConversionInternal<T, TImpl>(propertyBuilder, serializerSettings);
        }

        /// <summary>
        /// Stores the value as JSON text with its concrete type names, so interfaces and abstract
        /// types come back as the type they were written from.
        /// </summary>
        public static PropertyBuilder<T> HasTypedJsonConversion<T>(this PropertyBuilder<T> propertyBuilder) where T : class
        {
            return HasJsonConversionInternal<T, T>(propertyBuilder,
                new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.All });
        }

        private static PropertyBuilder<T> HasJsonConversionInternal<T, TImpl>(PropertyBuilder<T> propertyBuilder,
            JsonSerializerSettings settings) where TImpl : T
        {
            var converter = new ValueConverter<T, string>(
                v => JsonConvert.SerializeObject(v, settings),
                v => JsonConvert.DeserializeObject<TImpl>(v, settings));
            // Values are equal when their JSON is; the snapshot is a deep copy through JSON.
            var comparer = new ValueComparer<T>(
                (l, r) => JsonConvert.SerializeObject(l, settings) == JsonConvert.SerializeObject(r, settings),
                v => JsonConvert.SerializeObject(v, settings).GetHashCode(),
                v => JsonConvert.DeserializeObject<TImpl>(JsonConvert.SerializeObject(v, settings), settings));
            return HasJsonConversionInternal(propertyBuilder, converter, comparer);
        }
    }
}
