/*
 * Reads the orderBy argument of a field and applies it to an IQueryable by building sort
 * expressions at runtime. Each entry names a property or field of the queried type, in camel case
 * if wanted, with an optional leading minus for descending order. The first entry becomes OrderBy
 * or OrderByDescending and later entries become ThenBy or ThenByDescending, all added to the
 * query's expression.
 */
using GraphQL;
using System;
using System.Collections.Generic;
using System.Linq;

namespace AlraLio.Providers.GraphQL.Types
{
    public static class OrderByHelpers
    {
        public static IEnumerable<string> GetOrderByParam<TContext>(this IResolveFieldContext<TContext> context)
        {
            // A field whose definition has no orderBy argument gets no ordering at all, not even
            // the default.
            bool containsOrderBy = context.FieldDefinition.Arguments.Any(x => x.Name == "orderBy");

            if (!containsOrderBy)
                return Array.Empty<string>();

            var orderBy = context.GetArgument<List<string>>("orderBy");

            // When the field declares orderBy but the request leaves it out, the order defaults to
            // descending Id.
            if (orderBy == null)
            {
                orderBy = new List<string>();
                orderBy.Add("-Id");
            }

            return orderBy;
        }

        public static IQueryable<TQuery> OrderBy<TContext, TQuery>(this IResolveFieldContext<TContext> context, IQueryable<TQuery> query)
            where TQuery : class
        {
            var orderBy = context.GetOrderByParam<TContext>();
            var first = true;
            // An empty list leaves the query unchanged.
            foreach (var field in orderBy)
            {
                query = OrderByPropertyOrField(query, field, !first);
                first = false;
            }

            return query;
        }

        private static IQueryable<TQuery> OrderByPropertyOrField<TQuery>(
            IQueryable<TQuery> query,
            string propertyOrFieldName
        )
            where TQuery : class
        {
            // Always starts a new primary ordering.
            return OrderByPropertyOrField(query, propertyOrFieldName, false);
        }

        private static IQueryable<TQuery> OrderByPropertyOrField<TQuery>(
            IQueryable<TQuery> query,
            string propertyOrFieldName,
            bool thenBy
        )
            where TQuery : class
        {
            var elementType = typeof(TQuery);
            // The second tuple item is true for ascending entries, and true selects OrderBy or
            // ThenBy. For example, -createdAt gives CreatedAt with false, so as a later entry it
            // uses ThenByDescending.
            var (name, desc) = GetSortingParams(propertyOrFieldName);
            var orderByName = desc ? (thenBy ? "ThenBy" : "OrderBy") : (thenBy ? "ThenByDescending" : "OrderByDescending");

            // Builds the lambda x => x.Name with the member's own type as the key type. An unknown
            // member name makes PropertyOrField throw.
            var parameter = System.Linq.Expressions.Expression.Parameter(elementType);
            var propertyOrField = System.Linq.Expressions.Expression.PropertyOrField(parameter, name);
            var sortLambda = System.Linq.Expressions.Expression.Lambda(propertyOrField, parameter);

            // Calls the Queryable method by name, with the element and key types as generic
            // arguments, on top of the query's current expression.
            var sortMethod = System.Linq.Expressions.Expression.Call(
                typeof(Queryable),
                orderByName,
                new[] { elementType, propertyOrField.Type },
                query.Expression,
                sortLambda);

            return query.Provider.CreateQuery<TQuery>(sortMethod);
        }

        private static (string Name, bool IsAscending) GetSortingParams(string propertyOrFieldName)
        {
            // A leading minus marks descending order; an empty entry makes First throw.
            if (propertyOrFieldName.First() == '-')
            {
                return (NormalizeName(propertyOrFieldName.Substring(1)), false);
            }

            return (NormalizeName(propertyOrFieldName), true);
        }

        private static string NormalizeName(string input)
        {
            if (String.IsNullOrEmpty(input))
                return input;

            // Upper-cases only the first character, so createdAt becomes CreatedAt.
            return input.Substring(0, 1).ToUpper() + input.Substring(1);
        }
    }
}
