/*
 * Decides whether a field may resolve without authentication by looking at the field names along
 * its response path and at its direct sub-fields. A field passes in three cases: any name on its
 * path is the introspection root __schema, every selected sub-field is one of the fixed bypass
 * fields, or a bypass field appears on its path. Path keys are response keys and may be aliases,
 * so they are mapped back to real field names by walking the operation's selection sets, through
 * inline fragments and named fragment spreads.
 */
using GraphQL;
using GraphQLParser;
using GraphQLParser.AST;
using System;
using System.Collections.Generic;
using System.Linq;

namespace AlraLio.Providers.GraphQL.Services
{
    public class FieldAuthenticationBypassChecker : IFieldAuthenticationBypassChecker
    {
        public const string SCHEMA_REQUEST_PATH = "__schema";

        /// <summary>
        /// Compared case-sensitively against real field names, not aliases.
        /// </summary>
        private readonly string[] _fieldsToBypass = new[]
        {
            "trigger",
            "publishInstance"
        };

        public bool CanBypass(IResolveFieldContext fieldContext)
        {
            return HasSchemaPath(fieldContext)
                || CanBypassAllSubFields(fieldContext)
                || CanBypassByPath(fieldContext);
        }

        private bool HasSchemaPath(IResolveFieldContext fieldContext)
        {
            // The comparison ignores case, so __Schema also matches.
            return GetPathFieldNames(fieldContext).Any(x => String.Equals(x, SCHEMA_REQUEST_PATH, StringComparison.InvariantCultureIgnoreCase));
        }

        private bool CanBypassAllSubFields(IResolveFieldContext fieldContext)
        {
            // A field with no sub-fields never passes by this rule; without this check, All over
            // an empty set would return true.
            if (fieldContext.SubFields == null || fieldContext.SubFields.Count == 0)
                return false;

            // For example, a parent that selects only trigger and publishInstance passes, but one
            // that also selects any other field does not.
            return fieldContext.SubFields.All(x => _fieldsToBypass.Contains(x.Value.Field.Name.StringValue));
        }

        private bool CanBypassByPath(IResolveFieldContext fieldContext)
        {
            // Matches anywhere on the path, so every field nested under a trigger selection also
            // passes, at any depth.
            return _fieldsToBypass.Intersect(GetPathFieldNames(fieldContext)).Count() > 0;
        }

        /// <summary>
        /// Follows the response path one level at a time. Each string key is looked up in the
        /// current selection sets, the matching field names are collected, and their selection sets
        /// become the next level. Integer list indexes are skipped, and a key with no match leaves
        /// the current sets unchanged. For example, { t: trigger { id } } with the path t, id gives
        /// trigger, id.
        /// </summary>
        private static IEnumerable<string> GetPathFieldNames(IResolveFieldContext fieldContext)
        {
            var names = new List<string>();
            var selectionSets = new List<GraphQLSelectionSet>();

            if (fieldContext.Operation?.SelectionSet != null)
                selectionSets.Add(fieldContext.Operation.SelectionSet);

            foreach (var key in fieldContext.Path?.OfType<string>() ?? Enumerable.Empty<string>())
            {
                var fields = selectionSets.SelectMany(x => FindFields(fieldContext, x, key)).ToList();
                if (fields.Count == 0)
                    continue;

                // Several fields may share one response key across fragments; all their names are
                // added and all their selection sets are followed.
                names.AddRange(fields.Select(x => x.Name.StringValue));
                selectionSets = fields.Where(x => x.SelectionSet != null).Select(x => x.SelectionSet).ToList();
            }

            return names;
        }

        private static IEnumerable<GraphQLField> FindFields(IResolveFieldContext fieldContext, GraphQLSelectionSet selectionSet, string responseKey)
        {
            foreach (var selection in selectionSet.Selections)
            {
                if (selection is GraphQLField field)
                {
                    // The alias, when present, is the response key; otherwise the field name is.
                    var fieldKey = (field.Alias?.Name ?? field.Name).StringValue;
                    if (String.Equals(fieldKey, responseKey, StringComparison.Ordinal))
                        yield return field;
                }
                else if (selection is GraphQLInlineFragment inlineFragment && inlineFragment.SelectionSet != null)
                {
                    foreach (var inner in FindFields(fieldContext, inlineFragment.SelectionSet, responseKey))
                        yield return inner;
                }
                else if (selection is GraphQLFragmentSpread fragmentSpread)
                {
                    // Named spreads are resolved through the request document; an unknown fragment
                    // or a missing document adds nothing.
                    var definition = fieldContext.Document?.FindFragmentDefinition(fragmentSpread.FragmentName.Name);
                    if (definition?.SelectionSet == null)
                        continue;

                    foreach (var inner in FindFields(fieldContext, definition.SelectionSet, responseKey))
                        yield return inner;
                }
            }
        }
    }
}
