/*
 * Abstract MVC controller that runs GraphQL requests taken from the GET query string or the POST
 * body, and maps the outcome to an HTTP status. Both actions pass the request to HandleAsync. It
 * builds the execution options, adds the shared middlewares, any per-call middlewares and the data
 * loader listener, then executes. After an error-free run it invokes the success callbacks and
 * records any callback failure as a response error. The status is 401 for the listed token
 * exceptions, 400 for other errors and 200 otherwise.
 */
using GraphQL;
using GraphQL.DataLoader;
using GraphQL.Instrumentation;
using GraphQL.Types;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.IdentityModel.Tokens;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AlraLio.Core.UoW;
using AlraLio.Providers.GraphQL.Helpers;
using AlraLio.Providers.GraphQL.Middlewares;

namespace AlraLio.Providers.GraphQL
{
    public abstract class GraphQLController : Controller
    {
        protected readonly IDocumentExecuter _documentExecuter;
        protected readonly ISchema _schema;
        protected readonly DataLoaderDocumentListener _dataLoader;
        private readonly IGraphQLMiddlewareCollection _graphQLMiddlewareCollection;

        /// <summary>
        /// Matching compares the exact runtime type of each error's inner exception, so a subclass
        /// not listed here leads to 400 rather than 401.
        /// </summary>
        private static readonly IReadOnlyList<Type> _unauthorizedExceptions = new[]
        {
            typeof(SecurityTokenInvalidIssuerException),
            typeof(SecurityTokenExpiredException),
            typeof(SecurityTokenException),
            typeof(SecurityTokenValidationException)
        };

        protected GraphQLController(
            ISchema schema,
            IDocumentExecuter documentExecuter,
            DataLoaderDocumentListener dataLoader,
            IGraphQLMiddlewareCollection graphQLMiddlewareCollection
        )
        {
            _documentExecuter = documentExecuter ?? throw new ArgumentNullException(nameof(documentExecuter));
            _schema = schema ?? throw new ArgumentNullException(nameof(schema));
            _dataLoader = dataLoader ?? throw new ArgumentNullException(nameof(dataLoader));
            _graphQLMiddlewareCollection = graphQLMiddlewareCollection ?? throw new ArgumentNullException(nameof(graphQLMiddlewareCollection));
        }

        [HttpGet]
        public Task<IActionResult> Get([FromQuery] GraphQLRequest request)
        {
            if (request is null)
                throw new ArgumentNullException(nameof(request));

            return HandleAsync(request);
        }

        [HttpPost]
        public Task<IActionResult> Post([FromBody] GraphQLRequest request)
        {
            if (request is null)
                throw new ArgumentNullException(nameof(request));

            return HandleAsync(request);
        }
        
        /// <summary>
        /// Passing a non-null onSuccess replaces the default save callback, and an empty sequence
        /// runs none.
        /// </summary>
        protected virtual async Task<IActionResult> HandleAsync(
            GraphQLRequest request,
            IEnumerable<Type> middlewares = null,
            IEnumerable<Func<Task>> onSuccess = null
        )
        {
            // Variables arrive as a JObject and are converted to Inputs by the registered
            // serializer. Request services let resolvers and middlewares use this HTTP request's
            // scope.
            var executionOptions = new ExecutionOptions()
            {
                Schema = _schema,
                Query = request.Query,
                Variables = Serializer.ReadNode<Inputs>(request.Variables),
                OperationName = request.OperationName,
                EnableMetrics = false,
                RequestServices = HttpContext.RequestServices
            };
            // Shared middlewares are registered first, then the per-call ones in the order given.
            _graphQLMiddlewareCollection.UseGraphQLMiddlewares(executionOptions);

            if (!middlewares.IsNullOrEmpty())
            {
                foreach (var middleware in middlewares)
                {
                    executionOptions.FieldMiddleware.Use(middleware);
                }
            }

            // The listener lets loads queued by resolvers be dispatched during execution. The same
            // singleton instance is added to every request.
            executionOptions.Listeners.Add(_dataLoader);

            var result = await _documentExecuter.ExecuteAsync(executionOptions).ConfigureAwait(false);

            // By default a successful mutation saves the request's unit of work.
            onSuccess ??= new Func<Task>[] { () => result.Operation.IsMutation() ? HttpContext.RequestServices.GetRequiredService<IUnitOfWork>().SaveChangesAsync() : Task.CompletedTask };

            // Callbacks run only when execution produced no errors. They run in order, and a
            // failing callback does not stop the later ones, because its exception is recorded and
            // the loop continues.
            if (result.Errors is null && !onSuccess.IsNullOrEmpty())
            {
                foreach(var cb in onSuccess)
                {
                    try
                    {
                        await cb();
                    }
                    catch(Exception ex)
                    {
                        if (result.Errors is null)
                            result.Errors = new ExecutionErrors();

                        // An ExecutionError from a callback keeps its own message and code. Any
                        // other exception is wrapped, with a fixed prefix before its message.
                        if (ex is ExecutionError executionError)
                        {
                            result.Errors.Add(executionError);
                            continue;
                        }

                        result.Errors.Add(new ExecutionError($"Erro interno: {ex.Message}", ex));
                    }
                }
            }

            if (result.Errors?.Count > 0)
            {
                // For example, an error whose inner exception is a SecurityTokenExpiredException
                // makes the whole response 401, even when other errors are present.
                if (result.Errors?.Any(e => _unauthorizedExceptions.Contains(e.InnerException?.GetType())) == true)
                {
                    return GraphQLResult(401, result);
                }

                return GraphQLResult(400, result);
            }

            return GraphQLResult(200, result);
        }

        /// <summary>
        /// Resolved from the request services on each use, so both variable parsing and result
        /// serialization use whatever serializer is registered.
        /// </summary>
        private IGraphQLTextSerializer Serializer => HttpContext.RequestServices.GetRequiredService<IGraphQLTextSerializer>();

        /// <summary>
        /// Writes the serialized result, data and errors alike, as JSON with the chosen status
        /// code.
        /// </summary>
        private IActionResult GraphQLResult(int statusCode, ExecutionResult result)
            => new ContentResult { StatusCode = statusCode, ContentType = "application/json", Content = Serializer.Serialize(result) };
    }
}
