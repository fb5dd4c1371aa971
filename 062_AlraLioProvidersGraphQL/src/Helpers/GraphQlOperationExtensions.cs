using GraphQL.Language.AST;

namespace AlraLio.Providers.GraphQL.Helpers
{
    public static class GraphQlOperationExtensions
    {
        public static bool IsMutation(this Operation operation)
        {
            return operation.OperationType == OperationType.Mutation;
        }
    }
}
