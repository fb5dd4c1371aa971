/*
 * Exposes the "rdbCompare" activity query and adds two fields to it: "validateMock", which checks
 * a mock value, and "getMock", which fetches a mock from a named server. The constructor stores
 * the comparer and the mock fetcher before it registers the two fields. Each resolver reads its
 * GraphQL arguments and passes them to one of these two services. It returns that service's result
 * unchanged.
 */
using GraphQL;
using GraphQL.Types;
using System.Threading.Tasks;
using AlraLio.Domain.Activities.Rdb.Entities;
using AlraLio.Dtos.Activities.Rdb;
using AlraLio.Engine.Rdb;
using AlraLio.Engine.Rdb.Internal;
using AlraLio.Host.Services.Activities.Generics;
using AlraLio.Host.Services.Activities.Generics.Attributes;
using AlraLio.Host.Services.Activities.Generics.Services;
using AlraLio.Host.Services.Activities.Rdb.Inputs;
using AlraLio.Host.Services.Activities.Rdb.Services;
using AlraLio.Host.Services.Activities.Rdb.Types;

namespace AlraLio.Host.Services.Activities.Rdb
{
    [ActivityQuery("rdbCompare", "Atividades de comparação de banco")]
    class RdbCompareActivityQuery : ActivityQuery<RdbCompareActivity, RdbCompareActivityType>
    {
        private readonly IRdbComparer _rdbComparer;
        private readonly IRdbCompareMockFetcher _mockFetcher;

        public RdbCompareActivityQuery(IActivityQueryServices<RdbCompareActivity> services, IRdbComparer rdbComparer, IRdbCompareMockFetcher mockFetcher) : base(services)
        {
            _rdbComparer = rdbComparer;
            _mockFetcher = mockFetcher;

            // The mockValue argument is non-null, so GraphQL rejects a request that omits it
            // before ValidateMock runs.
            Field<RdbCompareActivityValidateMockType>()
            .Name("validateMock")
            .Argument<NonNullGraphType<StringGraphType>>("mockValue", "Valor do Mock para ser validado")
            .Resolve(ValidateMock);

            // All three arguments are non-null, so GetMockAsync always receives a server name, a
            // query and a credential id.
            Field<RdbCompareMockType, RdbCompareMockDto>()
            .Name("getMock")
            .Argument<NonNullGraphType<StringGraphType>>("serverName", "Servidor que buscará o mock")
            .Argument<NonNullGraphType<StringGraphType>>("query", "Query para ser executado no banco")
            .Argument<NonNullGraphType<IdGraphType>>("databaseCredentialId", "Id da credencial de banco")
            .ResolveAsync(GetMockAsync);
        }

        public RdbCompareValidateMockDto ValidateMock(IResolveFieldContext<object> context)
        {
            var mockValue = context.GetArgument<string>("mockValue");
            return _rdbComparer.ValidateMock(mockValue);
        }

        /// <summary>
        /// Packs the three arguments into one input object. The credential id is declared as a
        /// GraphQL ID but is read here as a long.
        /// </summary>
        public Task<RdbCompareMockDto> GetMockAsync(IResolveFieldContext<object> context)
        {
            var args = new RdbCompareGetMockInput
            {
                ServerName = context.GetArgument<string>("serverName"),
                Query = context.GetArgument<string>("query"),
                DatabaseCredentialId = context.GetArgument<long>("databaseCredentialId"),
            };

            // Returns the fetcher's task directly without awaiting it, so its result or exception
            // reaches the GraphQL resolver as it is.
            return _mockFetcher.GetMockAsync(args);
        }
    }
}
