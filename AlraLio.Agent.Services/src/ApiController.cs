/*
 * Exposes the GraphQL endpoint on the "graphql" route by deriving from the shared
 * GraphQLController. The container supplies the schema, document executer, data-loader listener
 * and middleware collection, and the constructor passes them to the base. Request execution lives
 * in the base class; the override here passes its arguments through unchanged.
 */
using AlraLio.Providers.GraphQL;
using GraphQL;
using GraphQL.DataLoader;
using GraphQL.Types;
using AlraLio.Core.UoW;
using System.Collections.Generic;
using System.Threading.Tasks;
using System;
using Microsoft.AspNetCore.Mvc;
using AlraLio.Providers.GraphQL.Middlewares;

namespace AlraLio.Agent.Services;

[Route("graphql")]
public class ApiController : GraphQLController
{
    private readonly IUnitOfWork _unitOfWork;

    public ApiController(
        ISchema schema,
        IDocumentExecuter documentExecuter,
        DataLoaderDocumentListener dataLoader,
        IUnitOfWork unitOfWork,
        IGraphQLMiddlewareCollection middlewareCollection
    ) : base(schema, documentExecuter, dataLoader, middlewareCollection)
    {
        // The unit of work comes from the container and is kept for the life of this controller
        // instance.
        _unitOfWork = unitOfWork;
    }
    
    /// <summary>
    /// The request, middlewares and success callbacks are forwarded to the base handler.
    /// </summary>
    protected override async Task<IActionResult> HandleAsync(
        GraphQLRequest request,
        IEnumerable<Type> middlewares = default,
        IEnumerable<Func<Task>> onSuccess = default)
    {
        // Middleware and callback sequences that default to null are passed on as null; the base
        // decides how to treat them.
        return await base.HandleAsync(request, middlewares, onSuccess);
    }
}
