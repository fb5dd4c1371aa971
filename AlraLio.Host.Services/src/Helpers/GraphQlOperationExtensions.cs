/*
 * Extension that tells whether a parsed GraphQL operation is a mutation.
 */
using GraphQL.Language.AST;


namespace AlraLio.Host.Services.Helpers
{
  public static class GraphQlOperationExtensions
  {
    public static bool IsMutation(this Operation operation) => operation.OperationType == OperationType.Mutation;
  }
}
