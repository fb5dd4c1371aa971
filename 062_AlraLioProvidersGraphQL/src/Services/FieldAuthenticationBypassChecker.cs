using GraphQL.Language.AST;
using GraphQL.Types;
using System;
using System.Collections.Generic;
using System.Linq;

namespace AlraLio.Providers.GraphQL.Services
{
    public class FieldAuthenticationBypassChecker : IFieldAuthenticationBypassChecker
    {
        public const string SCHEMA_REQUEST_PATH = "__schema";

        private readonly string[] _fieldsToBypass = new[]
        {
            "trigger",
            "publishInstance"
        };

        public bool CanBypass(ResolveFieldContext fieldContext)
        {
            return HasSchemaPath(fieldContext)
                || CanBypassAllSubFields(fieldContext)
                || CanBypassByPath(fieldContext);
        }

        private bool HasSchemaPath(ResolveFieldContext fieldContext)
        {
            return GetPathFieldNames(fieldContext).Any(x => String.Equals(x, SCHEMA_REQUEST_PATH, StringComparison.InvariantCultureIgnoreCase));
        }

        private bool CanBypassAllSubFields(ResolveFieldContext fieldContext)
        {
            if (fieldContext.SubFields == null || fieldContext.SubFields.Count == 0)
                return false;

            return fieldContext.SubFields.All(x => _fieldsToBypass.Contains(x.Value.Name));
        }

        private bool CanBypassByPath(ResolveFieldContext fieldContext)
        {
            return _fieldsToBypass.Intersect(GetPathFieldNames(fieldContext)).Count() > 0;
        }

        private static IEnumerable<string> GetPathFieldNames(ResolveFieldContext fieldContext)
        {
            var names = new List<string>();
            var selectionSets = new List<SelectionSet>();

            if (fieldContext.Operation?.SelectionSet != null)
                selectionSets.Add(fieldContext.Operation.SelectionSet);

            foreach (var key in fieldContext.Path ?? Enumerable.Empty<string>())
            {
                var fields = selectionSets.SelectMany(x => FindFields(fieldContext, x, key)).ToList();
                if (fields.Count == 0)
                    continue;

                names.AddRange(fields.Select(x => x.Name));
                selectionSets = fields.Where(x => x.SelectionSet != null).Select(x => x.SelectionSet).ToList();
            }

            return names;
        }

        private static IEnumerable<Field> FindFields(ResolveFieldContext fieldContext, SelectionSet selectionSet, string responseKey)
        {
            foreach (var selection in selectionSet.Selections)
            {
                if (selection is Field field)
                {
                    var fieldKey = String.IsNullOrEmpty(field.Alias) ? field.Name : field.Alias;
                    if (String.Equals(fieldKey, responseKey, StringComparison.Ordinal))
                        yield return field;
                }
                else if (selection is InlineFragment inlineFragment && inlineFragment.SelectionSet != null)
                {
                    foreach (var inner in FindFields(fieldContext, inlineFragment.SelectionSet, responseKey))
                        yield return inner;
                }
                else if (selection is FragmentSpread fragmentSpread)
                {
                    var definition = fieldContext.Fragments?.FindDefinition(fragmentSpread.Name);
                    if (definition?.SelectionSet == null)
                        continue;

                    foreach (var inner in FindFields(fieldContext, definition.SelectionSet, responseKey))
                        yield return inner;
                }
            }
        }
    }
}
