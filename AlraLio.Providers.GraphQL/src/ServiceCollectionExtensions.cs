/*
 * Registers what the GraphQL provider needs on top of the ASP.NET Core provider: entity loaders,
 * the document executer, the serializer, the data loader services, shared graph types and the
 * authentication bypass checker.
 */
using GraphQL;
using GraphQL.DataLoader;
using GraphQL.NewtonsoftJson;
using GraphQL.Types;
using Microsoft.Extensions.DependencyInjection;
using AlraLio.Providers.AspNetCore;
using AlraLio.Providers.GraphQL.DataLoaders;
using AlraLio.Providers.GraphQL.Services;
using AlraLio.Providers.GraphQL.Types;

namespace AlraLio.Providers.GraphQL
{
    public static class ServiceCollectionExtensions
    {
        public static IServiceCollection AddGraphQLProvider(
            this IServiceCollection services
        )
        {
            services.AddAspNetCoreProvider();

            // Open generic registration, so each IEntityLoader<T> request gets a new
            // EntityLoader<T> for that entity type.
            services.AddTransient(typeof(IEntityLoader<>), typeof(EntityLoader<>));

            services
                .AddSingleton<IDocumentExecuter, DocumentExecuter>()
                .AddSingleton<IGraphQLTextSerializer>(new GraphQLSerializer())
                .AddSingleton<IDataLoaderContextAccessor, DataLoaderContextAccessor>()
                .AddSingleton<DataLoaderDocumentListener>();

            // StringGraphType is registered so that TwoDimensionalListGraphType<StringGraphType>
            // can get its constructor argument from the container.
            services
                .AddSingleton<StringGraphType>()
                .AddSingleton(typeof(TwoDimensionalListGraphType<>));

            services.AddSingleton<IFieldAuthenticationBypassChecker, FieldAuthenticationBypassChecker>();

            return services;
        }
    }
}
