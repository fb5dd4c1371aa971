/*
 * Converts WinForms control descriptions to and from JSON with Newtonsoft.Json, writing each
 * object's type name as "$type" so subclasses such as TableControl come back as themselves.
 * Reading is restricted to known types. Before Deserialize hands the text to Json.NET,
 * EnsureKnownTypes walks every property and refuses any "$type" that IsKnownType rejects.
 * IsKnownType accepts only a plain type name from this assembly. KnownTypesBinder applies the same
 * test for readers that bypass Deserialize.
 */
using System;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using AlraLio.Engine.WinForms.Abstractions.Controls;

namespace AlraLio.Engine.WinForms.Abstractions
{
    public static class SerializationExtensions
    {
        /// <summary>
        /// Shared by both directions, so the names Serialize writes have the "Name, AssemblyName"
        /// form that IsKnownType expects.
        /// </summary>
        private static JsonSerializerSettings _jsonSerializerSettings = new JsonSerializerSettings
        {
            TypeNameHandling = TypeNameHandling.Objects,
            TypeNameAssemblyFormatHandling = TypeNameAssemblyFormatHandling.Simple
        };

        public static T Deserialize<T>(this string json)
           where T : WinFormsControl
        {
            // Blank text skips the type check and goes straight to Json.NET.
            if (!string.IsNullOrWhiteSpace(json))
            {
                EnsureKnownTypes(JToken.Parse(json));
            }

            // The text is parsed a second time, now honouring type names, and only after every
            // "$type" has passed.
            return JsonConvert.DeserializeObject<T>(json, _jsonSerializerSettings);
        }

        private static void EnsureKnownTypes(JToken token)
        {
            // A scalar root has no properties, so it has no "$type" to check.
            if (!(token is JContainer container))
            {
                return;
            }

            // DescendantsAndSelf reaches nested objects and arrays at any depth, so a type name
            // inside a child control or list is caught too.
            foreach (var property in container.DescendantsAndSelf().OfType<JProperty>())
            {
                if (property.Name == "$type" && !IsKnownType(property.Value))
                {
                    throw new JsonSerializationException($"Type '{property.Value}' is not allowed.");
                }
            }
        }

        private static bool IsKnownType(JToken value)
        {
            // A "$type" whose value is not a string, such as a number or object, is refused.
            if (value == null || value.Type != JTokenType.String)
            {
                return false;
            }

            var typeName = (string)value;
            var assembly = typeof(WinFormsControl).Assembly;
            var suffix = ", " + assembly.GetName().Name;
            // With assembly name A, "X.Y, A" passes and leaves "X.Y", while "X.Y, A, Version=1.0"
            // fails because it ends with other text; the comparison is ordinal, so case must
            // match.
            if (!typeName.EndsWith(suffix, StringComparison.Ordinal))
            {
                return false;
            }

            var name = typeName.Substring(0, typeName.Length - suffix.Length).Trim();
            // A comma or bracket would allow generic arguments or further qualification, so such
            // names are refused; the rest must resolve in this assembly, since GetType with false
            // returns null instead of throwing.
            return name.IndexOfAny(new[] { ',', '[' }) < 0 && assembly.GetType(name, false) != null;
        }

        /// <summary>
        /// Refuses, while reading, every type IsKnownType refuses; for readers that honour "$type"
        /// without going through Deserialize.
        /// </summary>
        public static ISerializationBinder KnownTypesBinder { get; } = new KnownTypes();

        /// <summary>
        /// Rejoins the two parts as "typeName, assemblyName" so the binder and EnsureKnownTypes
        /// share one test; accepted names resolve through the default binder.
        /// </summary>
        private class KnownTypes : DefaultSerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName) =>
                IsKnownType(new JValue($"{typeName}, {assemblyName}"))
                    ? base.BindToType(assemblyName, typeName)
                    : throw new JsonSerializationException($"Type '{typeName}, {assemblyName}' is not allowed.");
        }

        /// <summary>
        /// Writes "$type" on every object, which Deserialize uses to restore the concrete control
        /// classes.
        /// </summary>
        public static string Serialize<T>(this T typeObject)
            where T : WinFormsControl
        {
            return JsonConvert.SerializeObject(typeObject, _jsonSerializerSettings);
        }
    }
}
