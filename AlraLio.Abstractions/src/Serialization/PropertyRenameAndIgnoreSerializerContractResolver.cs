/*
 * A Json.NET contract resolver that holds, for each type, a set of property names to drop.
 * IgnoreProperty registers names. CreateProperties runs when Json.NET builds a type's contract and
 * marks a property ignored if its name is registered on that type or on any of its base classes.
 * Json.NET reuses the contract it has built, so names must be registered before a type is first
 * serialized.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace AlraLio.Abstractions.Serialization
{
    /// <summary>
    /// Contract resolver that leaves out the properties registered with IgnoreProperty. A property
    /// ignored on a type is also ignored on the types that inherit it through that type.
    /// </summary>
    public class PropertyRenameAndIgnoreSerializerContractResolver : DefaultContractResolver
    {
        private readonly Dictionary<Type, HashSet<string>> _ignores = new Dictionary<Type, HashSet<string>>();

        public void IgnoreProperty(Type type, params string[] jsonPropertyNames)
        {
            if (!_ignores.ContainsKey(type))
                _ignores[type] = new HashSet<string>();

            foreach (var name in jsonPropertyNames)
                _ignores[type].Add(name);
        }

        protected override IList<JsonProperty> CreateProperties(Type type, MemberSerialization memberSerialization)
        {
            var properties = base.CreateProperties(type, memberSerialization);

            foreach (var property in properties)
            {
                for (var current = type; current != null; current = current.BaseType)
                {
                    // Names are compared with UnderlyingName, the .NET member name, not the name
                    // written in the JSON.
                    if (IsIgnored(current, property.UnderlyingName))
                    {
                        // Both flags are set: Ignored drops the property from reading and writing,
                        // and ShouldSerialize also blocks writing.
                        property.ShouldSerialize = _ => false;
                        property.Ignored = true;
                    }
                }
            }

            return properties;
        }

        private bool IsIgnored(Type type, string name) => _ignores.TryGetValue(type, out var names) && names.Contains(name);
    }
}
