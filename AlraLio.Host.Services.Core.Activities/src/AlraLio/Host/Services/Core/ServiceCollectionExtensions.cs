/*
 * Registers the activity services and one scoped handler per activity type, so code can resolve a
 * handler by the pair of domain entity and input DTO. The open generic IActivityServices<,>
 * registration is what supplies the services argument that every handler constructor below asks
 * for. Without it, resolving any of these handlers would fail. The method returns the same
 * collection, so it can be chained with other registrations at startup.
 */
using Microsoft.Extensions.DependencyInjection;
using AlraLio.Domain.Activities.CSharpCode.Entities;
using AlraLio.Domain.Activities.Cypress.Entities;
using AlraLio.Domain.Activities.Http.Entities;
using AlraLio.Domain.Activities.IO.Entities;
using AlraLio.Domain.Activities.Project.Entities;
using AlraLio.Domain.Activities.Rdb.Entities;
using AlraLio.Domain.Activities.Soap.Entities;
using AlraLio.Domain.Activities.WinForms.Entities;
using AlraLio.Host.Services.Core.Activities.CSharpCode;
using AlraLio.Host.Services.Core.Activities.Cypress;
using AlraLio.Host.Services.Core.Activities.Generics;
using AlraLio.Host.Services.Core.Activities.Generics.Services;
using AlraLio.Host.Services.Core.Activities.Http;
using AlraLio.Host.Services.Core.Activities.IO;
using AlraLio.Host.Services.Core.Activities.Project;
using AlraLio.Host.Services.Core.Activities.Rdb;
using AlraLio.Host.Services.Core.Activities.Soap;
using AlraLio.Host.Services.Core.Activities.WinForms;

namespace AlraLio.Host.Services.Core
{
    /// <summary>
    /// Holds only the extension method that wires this assembly's activity handling into a service
    /// collection.
    /// </summary>
    public static class ServiceCollectionExtensions
    {

        #region methods

        /// <summary>
        /// Adds the shared activity services and then eleven handler registrations, one for each
        /// pair of activity entity and DTO listed below.
        /// </summary>
        public static IServiceCollection AddServicesCore(this IServiceCollection services)
        {
            //activities
            services.AddTransient(typeof(IActivityServices<,>), typeof(LazyActivityServices<,>));
            // Scoped lifetime gives one handler instance per scope. Each handler is keyed by its
            // entity and DTO pair, so a second registration for the same pair would make the later
            // one the one resolved.
            services.AddScoped<IActivityHandler<CSharpCodeActivity, Dtos.Activities.CSharpCode.CSharpCodeActivityDto>, CSharpCodeActivityHandler>();
            services.AddScoped<IActivityHandler<CypressActivity, Dtos.Activities.Cypress.CypressActivityDto>, CypressActivityHandler>();
            services.AddScoped<IActivityHandler<HttpRequestsActivity, Dtos.Activities.Http.HttpRequestsActivityDto>, HttpRequestsActivityHandler>();
            services.AddScoped<IActivityHandler<DirectoryCompareActivity, Dtos.Activities.IO.DirectoryCompareActivityDto>, DirectoryCompareActivityHandler>();
            services.AddScoped<IActivityHandler<FileCompareActivity, Dtos.Activities.IO.FileCompareActivityDto>, FileCompareActivityHandler>();
            services.AddScoped<IActivityHandler<GraphProjectActivity, Dtos.Activities.Projects.GraphProjectActivityDto>, GraphProjectActivityHandler>();
            services.AddScoped<IActivityHandler<RdbCompareActivity, Dtos.Activities.Rdb.RdbCompareActivityDto>, RdbCompareActivityHandler>();
            services.AddScoped<IActivityHandler<RdbRestoreActivity, Dtos.Activities.Rdb.RdbRestoreActivityDto>, RdbRestoreActivityHandler>();
            services.AddScoped<IActivityHandler<RdbScriptActivity, Dtos.Activities.Rdb.RdbScriptActivityDto>, RdbScriptActivityHandler>();
            services.AddScoped<IActivityHandler<SoapRequestsActivity, Dtos.Activities.Soap.SoapRequestsActivityDto>, SoapRequestsActivityHandler>();
            services.AddScoped<IActivityHandler<WinFormsScriptActivity, Domain.Activities.WinForms.Dtos.WinFormsScriptActivityDto>, WinFormsScriptActivityHandler>();

            // Returning the same collection lets callers keep chaining registrations.
            return services;
        }

        #endregion
    }
}
