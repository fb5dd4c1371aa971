/*
 * Maps WinForms action type names to their classes and back. The name-to-type table is built
 * lazily on first use and compares names case-insensitively. The reverse table is built from it,
 * also lazily, and keeps the first name found for each type. Looking up an unknown name or type
 * returns null.
 */
using System;
using System.Collections.Generic;
using AlraLio.Domain.Activities.WinForms.Entities;

namespace AlraLio.Domain.Activities.WinForms.Contracts
{
    [Obsolete("Não é necessário realizar este tipo de mapeamento")]
    public static class WinFormsActionsMap
    {
        private static readonly Lazy<IDictionary<string, Type>> _mappingsTypes =
            new Lazy<IDictionary<string, Type>>(BuildMappingsType);

        private static readonly Lazy<IDictionary<Type, string>> _mappingsNames =
            new Lazy<IDictionary<Type, string>>(BuildMappingsName);

        private static IDictionary<string, Type> BuildMappingsType() =>
            new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase)
            {
                { "winFormsTimeoutAction", typeof(WinFormsTimeoutAction) },
                { "winFormsSetTextAction", typeof(WinFormsSetTextAction) },
                { "winFormsMessageBoxAction", typeof(WinFormsMessageBoxAction) },
                { "winFormsLeftClicksAction", typeof(WinFormsLeftClicksAction) },
                { "winFormsFormAction", typeof(WinFormsFormAction) },
            };

        private static IDictionary<Type, string> BuildMappingsName()
        {
            var result = new Dictionary<Type, string>();

            // Reading _mappingsTypes.Value here forces the forward map to be built before the
            // reverse one.
            foreach(var item in _mappingsTypes.Value)
            {
                // This guard stops Add from throwing if two names map to the same type; the first
                // enumerated name wins.
                if (!result.ContainsKey(item.Value))
                    result.Add(item.Value, item.Key);
            }

            return result;
        }

        /// <summary>
        /// Both "WINFORMSFORMACTION" and "winFormsFormAction" return typeof(WinFormsFormAction),
        /// while a null name makes TryGetValue throw.
        /// </summary>
        public static Type GetWinFormsActionByName(string name)
        {
            if (!_mappingsTypes.Value.TryGetValue(name, out var value))
                return null;
            return value;
        }

        public static string GetWinFormsActionByType(Type type)
        {
            if (!_mappingsNames.Value.TryGetValue(type, out var value))
                return null;
            return value;
        }
    }
}
