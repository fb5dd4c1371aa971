/*
 * Exposes the GraphQL endpoint at the "graphql" route. It hands the schema, document executer,
 * data loader listener and middleware collection to the GraphQLController base, which runs the
 * requests.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using GraphQL;
using GraphQL.DataLoader;
using GraphQL.Types;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc;
using AlraLio.Core.UoW;
using AlraLio.Providers.GraphQL;
using AlraLio.Providers.GraphQL.Middlewares;

namespace AlraLio.Host.Services
{
    [Route("graphql")]
    public class ApiController : GraphQLController
    {
        private readonly IUnitOfWork _unitOfWork;

        public ApiController(
            ISchema schema,
            IDocumentExecuter documentExecuter,
            DataLoaderDocumentListener dataLoader,
            IUnitOfWork unitOfWork,
            IHostingEnvironment hostingEnvironment,
            IGraphQLMiddlewareCollection middlewareCollection) : base(schema, documentExecuter, dataLoader, middlewareCollection)
        {
            // Construction fails at once with ArgumentNullException when no unit of work is
            // supplied.
            _unitOfWork = unitOfWork ?? throw new ArgumentNullException(nameof(unitOfWork));
        }

        protected override async Task<IActionResult> HandleAsync(
            GraphQLRequest request,
            IEnumerable<Type> middlewares = null,
            IEnumerable<Func<Task>> onSuccess = null)
        {
            // Request handling goes to the base unchanged, including the null defaults for
            // middlewares and success callbacks.
            return await base.HandleAsync(request, middlewares, onSuccess);
        }
    }
}
