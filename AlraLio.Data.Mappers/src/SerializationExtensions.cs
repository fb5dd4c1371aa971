/*
 * Extension methods that convert any object to indented JSON and back with Newtonsoft.Json,
 * embedding .NET type names by default so deserialization can rebuild concrete types; reading
 * relies on the type names that the writer's type-name handling emitted.
 */
namespace AlraLio.Data.Mappers
{
    using Business.Entities;
    using Newtonsoft.Json;
    using System.Linq;
    using System.Runtime.Serialization.Formatters;

    public static class SerializationExtensions
    {
        public static T JsonDeserialize<T>(this string stringObject,TypeNameHandling typeNameHandling =TypeNameHandling.All)
        {
            var settings = new JsonSerializerSettings
            {
                TypeNameHandling = typeNameHandling,
                TypeNameAssemblyFormat = FormatterAssemblyStyle.Simple
            };

            return Newtonsoft.Json.JsonConvert.DeserializeObject<T>(stringObject, settings);
        }


        public static string JsonSerialize<T>(this T tObject, TypeNameHandling  typeNameHandling = TypeNameHandling.All)
        {

            return Newtonsoft.Json.JsonConvert.SerializeObject(tObject,Formatting.Indented, new JsonSerializerSettings
            {
                TypeNameHandling = typeNameHandling,
                TypeNameAssemblyFormat = FormatterAssemblyStyle.Simple
            });
        }

     
    }

}
