/*
 * Runs a GraphQLController subclass over a small schema, wired with the real services from
 * AddGraphQLProvider and a counting unit of work, and calls its Get and Post actions directly. The
 * query type has a fixed string field and a paginated list of twelve letters. The mutation type
 * has one field that succeeds and one that throws EntityNotFoundException. Each test parses the
 * ContentResult and checks the status code, the data or error shape, the pagination values, and
 * how many times the unit of work was saved.
 */
using System.Linq;
using System.Threading.Tasks;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Core.UoW;
using AlraLio.Providers.GraphQL;
using AlraLio.Providers.GraphQL.Middlewares;
using AlraLio.Providers.GraphQL.Types;
using GraphQL;
using GraphQL.DataLoader;
using GraphQL.Types;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json.Linq;
using Xunit;

namespace AlraLio.Providers.GraphQL.Tests
{
    public class GraphQLControllerTests
    {
        /// <summary>
        /// Replaces the real unit of work so the tests can count saves. Sync and async calls both
        /// increment the same counter.
        /// </summary>
        private class CountingUnitOfWork : IUnitOfWork
        {
            /// <summary>
            /// xUnit creates a new class instance per test, so the counter starts at 0 in every
            /// test.
            /// </summary>
            public int Saves;
            public bool IsSoftDeleteEnabled { get; set; }
            public void SaveChanges() => Saves++;
            public Task SaveChangesAsync() { Saves++; return Task.CompletedTask; }
        }

        /// <summary>
        /// Registers the two field middlewares. The failing-mutation and negative-page tests depend
        /// on them for their error messages.
        /// </summary>
        private class Middlewares : IGraphQLMiddlewareCollection
        {
            public void UseGraphQLMiddlewares(ExecutionOptions options)
            {
                options.FieldMiddleware.Use<UnhandledExceptionMiddleware>();
                options.FieldMiddleware.Use<NotFoundExceptionMiddleware>();
            }
        }

        private class Query : ObjectGraphType
        {
            public Query()
            {
                // Declared with a PascalCase name. The query uses helloWorld, which is what the
                // first test checks.
                Field<StringGraphType>("HelloWorld", resolve: _ => "hi");
                Field<PaginationResultType<StringGraphType>>("letters",
                    arguments: new QueryArguments(new QueryArgument<IntGraphType> { Name = "page" }, new QueryArgument<IntGraphType> { Name = "pageSize" }),
                    resolve: c => c.GetPaginationResult("abcdefghijkl".Select(x => x.ToString()).AsQueryable()));
            }
        }

        private class Mutation : ObjectGraphType
        {
            public Mutation()
            {
                Field<BooleanGraphType>("save", resolve: _ => true);
                // The exception is thrown during resolution, so the mutation fails.
                Field<BooleanGraphType>("fail", resolve: _ => throw new EntityNotFoundException("gone"));
            }
        }

        /// <summary>
        /// A concrete subclass that exposes the base constructor so the tests can create the
        /// controller.
        /// </summary>
        private class Controller : GraphQLController
        {
            public Controller(ISchema schema, IDocumentExecuter executer, DataLoaderDocumentListener dataLoader, IGraphQLMiddlewareCollection middlewares)
                : base(schema, executer, dataLoader, middlewares) { }
        }

        private readonly CountingUnitOfWork _unitOfWork = new CountingUnitOfWork();

        private async Task<(int Status, JObject Body)> SendAsync(string query, bool post = true)
        {
            // A new container per call, sharing only the test's counting unit of work.
            var services = new ServiceCollection().AddGraphQLProvider().AddSingleton<IUnitOfWork>(_unitOfWork).BuildServiceProvider();
            var controller = new Controller(new Schema { Query = new Query(), Mutation = new Mutation() },
                services.GetRequiredService<IDocumentExecuter>(), services.GetRequiredService<DataLoaderDocumentListener>(), new Middlewares())
            {
                // The HttpContext carries the container as RequestServices, because the controller
                // resolves the unit of work from there.
                ControllerContext = new ControllerContext { HttpContext = new DefaultHttpContext { RequestServices = services } }
            };
            var request = new GraphQLRequest { Query = query };
            // Get or Post, depending on the flag. Every action result is expected to be a
            // ContentResult with a status code set.
            var result = (ContentResult)await (post ? controller.Post(request) : controller.Get(request));
            return (result.StatusCode.Value, JObject.Parse(result.Content));
        }

        [Fact]
        public async Task Query_answers_camelCase_fields_and_saves_nothing()
        {
            var (status, body) = await SendAsync("{ helloWorld }", post: false);

            Assert.Equal(200, status);
            Assert.Equal("hi", (string)body["data"]["helloWorld"]);
            Assert.Equal(0, _unitOfWork.Saves);
        }

        [Fact]
        public async Task Successful_mutation_saves_the_unit_of_work()
        {
            var (status, body) = await SendAsync("mutation { save }");

            Assert.Equal(200, status);
            Assert.True((bool)body["data"]["save"]);
            Assert.Equal(1, _unitOfWork.Saves);
        }

        [Fact]
        public async Task Failing_mutation_answers_the_GraphQL_error_shape_and_saves_nothing()
        {
            var (status, body) = await SendAsync("mutation { fail }");

            Assert.Equal(400, status);
            Assert.Equal("Registro não encontrado", (string)body["errors"].Single()["message"]);
            Assert.Equal(0, _unitOfWork.Saves);
        }

        [Theory]
        [InlineData("", 1, 10, "abcdefghij")]
        [InlineData("(page: 2, pageSize: 5)", 2, 5, "fghij")]
        public async Task Pagination_defaults_to_page_1_of_10_and_skips_whole_pages(string arguments, int page, int pageSize, string items)
        {
            // Empty arguments give page 1 of 10, so the items are "a" to "j". With page 2 and
            // pageSize 5, the first 5 letters are skipped and "f" to "j" follow. The total stays
            // 12 either way.
            var (_, body) = await SendAsync("{ letters" + arguments + " { total page pageSize items } }");

            var letters = body["data"]["letters"];
            Assert.Equal(12, (int)letters["total"]);
            Assert.Equal(page, (int)letters["page"]);
            Assert.Equal(pageSize, (int)letters["pageSize"]);
            Assert.Equal(items, string.Concat(letters["items"].Select(x => (string)x)));
        }

        [Fact]
        public async Task Negative_page_is_an_error()
        {
            // A page below 1 fails the whole request with 400.
            var (status, body) = await SendAsync("{ letters(page: -1) { page } }");

            Assert.Equal(400, status);
            Assert.Equal("Página deve ser igual ou maior que 1", (string)body["errors"].Single()["message"]);
        }
    }
}
