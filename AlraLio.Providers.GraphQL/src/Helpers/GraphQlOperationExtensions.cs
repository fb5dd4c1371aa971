/*
 * Tells whether a parsed operation is a mutation; the controller's default success callback uses
 * it to decide whether to save changes.
 */
using GraphQLParser.AST;

namespace AlraLio.Providers.GraphQL.Helpers
{
    public static class GraphQlOperationExtensions
    {
        public static bool IsMutation(this GraphQLOperationDefinition operation)
        {
            return operation.Operation == OperationType.Mutation;
        }
    }
}
