/*
 * Exposes a getMock GraphQL field that runs a query through the injected comparer, using the
 * provider and connection string given as arguments, and returns the comparer's mock value. The
 * three arguments are gathered into an RdbCompareInput. Failures become GraphQL execution errors,
 * with messages for SQL Server and Oracle exceptions built by the two injected handlers, and the
 * field then resolves to null.
 */
using System;
using System.Data.SqlClient;
using GraphQL;
using GraphQL.Types;
using Oracle.ManagedDataAccess.Client;
using AlraLio.Agent.Services.Activities.Rdb.Types;
using AlraLio.Domain.Activities.Rdb.Contracts;
using AlraLio.Dtos.Activities.Rdb;
using AlraLio.Engine.Rdb;

namespace AlraLio.Agent.Services.Activities.Rdb
{
    public class RdbModuleQuery : ObjectGraphType
    {
        private readonly IRdbComparer _rdbComparer;
        private readonly ISqlServerExceptionHandling _sqlServerExceptionHandling;
        private readonly IOracleExceptionHandling _oracleExceptionHandling;

        public RdbModuleQuery(
            IRdbComparer rdbComparer,
            ISqlServerExceptionHandling sqlServerExceptionHandling,
            IOracleExceptionHandling oracleExceptionHandling)
        {
            _rdbComparer = rdbComparer ?? throw new ArgumentNullException(nameof(rdbComparer));
            _sqlServerExceptionHandling = sqlServerExceptionHandling ?? throw new ArgumentNullException(nameof(sqlServerExceptionHandling));
            _oracleExceptionHandling = oracleExceptionHandling ?? throw new ArgumentNullException(nameof(oracleExceptionHandling));

            Field<RdbCompareMockType>()
                .Name("getMock")
                .Argument<NonNullGraphType<EnumerationGraphType<RdbProviderDto>>>("provider", "Tipo de banco a ser conectado")
                .Argument<NonNullGraphType<StringGraphType>>("connectionString", "String de conexão para conectar ao banco")
                .Argument<NonNullGraphType<StringGraphType>>("query", "Query para ser executado no banco")
                .Resolve(GetMock);
        }

        private object GetMock(IResolveFieldContext<object> context)
        {
            var rdbProvider = context.GetArgument<RdbProvider>("provider");
            var connectionString = context.GetArgument<string>("connectionString");
            var query = context.GetArgument<string>("query");

            var dto = new RdbCompareInput { ConnectionString = connectionString, Provider = rdbProvider, Query = query };

            // The specific SqlException, OracleException and RdbException clauses must stay ahead
            // of the general Exception clause, which C# would otherwise reject as making them
            // unreachable.
            try
            {
                return _rdbComparer.GetMockValue(dto);
            }
            catch (SqlException exception)
            {
                // Errors are added to the context instead of rethrown, so the response carries the
                // message while the field itself comes back null.
                context.Errors.Add(new ExecutionError(_sqlServerExceptionHandling.GetErrorMessage(exception)));
            }
            catch (OracleException exception)
            {
                context.Errors.Add(new ExecutionError(_oracleExceptionHandling.GetErrorMessage(exception)));
            }
            catch (RdbException exception)
            {
                context.Errors.Add(new ExecutionError(exception.Message));
            }
            catch (Exception exception)
            {
                // For example, an unexpected exception with message "Timeout" becomes "Erro ao
                // realizar o mock. Timeout."
                context.Errors.Add(new ExecutionError("Erro ao realizar o mock. " + exception.Message + "."));
            }

            // Reached only after one of the catch clauses has recorded an error.
            return null;
        }
    }
}
