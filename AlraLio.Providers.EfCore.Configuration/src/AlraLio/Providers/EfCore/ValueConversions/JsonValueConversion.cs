/*
 * Extension methods that map a property to a JSON string column using Newtonsoft.Json settings.
 * The collection and dictionary overloads choose List or Dictionary as the concrete type to
 * deserialize into. All of them forward to the two-type-argument overload.
 */
using System.Collections.Generic;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.ChangeTracking;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using Newtonsoft.Json;

namespace AlraLio.Providers.EfCore.ValueConversions
{
    public static partial class JsonValueConversion
    {
        public static PropertyBuilder<T> HasJsonConversion<T>(this PropertyBuilder<T> propertyBuilder,
            JsonSerializerSettings serializerSettings = null) where T : class, new()
        {
            return propertyBuilder.HasJsonConversion<T, T>(serializerSettings);
        }

        public static PropertyBuilder<ICollection<T>> HasJsonConversion<T>(
            this PropertyBuilder<ICollection<T>> propertyBuilder)
        {
            return propertyBuilder.HasJsonConversion<ICollection<T>, List<T>>();
        }

        public static PropertyBuilder<IDictionary<T, U>> HasJsonConversion<T, U>(
            this PropertyBuilder<IDictionary<T, U>> propertyBuilder)
        {
            return propertyBuilder.HasJsonConversion<IDictionary<T, U>, Dictionary<T, U>>();
        }

        private static PropertyBuilder<T> HasJsonConversionInternal<T>(PropertyBuilder<T> propertyBuilder,
            ValueConverter<T, string> converter, ValueComparer comparer)
        {
            // The converter is set both through the builder and on the metadata, and the comparer
            // lets change tracking compare JSON-backed values. IUnitOfWork.SaveChanges also reads
            // that comparer through GetValueComparer to find changed properties.
            propertyBuilder.HasConversion(converter);
            propertyBuilder.Metadata.SetValueConverter(converter);
            propertyBuilder.Metadata.SetValueComparer(comparer);
            return propertyBuilder;
        }
    }
}
