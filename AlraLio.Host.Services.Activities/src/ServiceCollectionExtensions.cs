/*
 * Entry point that registers the shared host services and then every activity module in the
 * service collection. It returns the same collection, so the call can be chained from application
 * startup.
 */
using Microsoft.Extensions.DependencyInjection;
using AlraLio.Host.Services.Activities.CSharpCode;
using AlraLio.Host.Services.Activities.Cypress;
using AlraLio.Host.Services.Activities.Grouping;
using AlraLio.Host.Services.Activities.Http;
using AlraLio.Host.Services.Activities.IO;
using AlraLio.Host.Services.Activities.Projects;
using AlraLio.Host.Services.Activities.Rdb;
using AlraLio.Host.Services.Activities.Soap;
using AlraLio.Host.Services.Activities.WinForms;

namespace AlraLio.Host.Services.Activities
{
    public static class ServiceCollectionExtensions
    {
        public static IServiceCollection AddHostServicesActivities(this IServiceCollection services) {
            // The shared host services are registered first, before any activity module. The call
            // uses the full static name because the simple name ServiceCollectionExtensions
            // resolves to this enclosing class.
            Host.Services.ServiceCollectionExtensions.AddHostServices(services);

            services
                .AddCSharpCodeModule()
                .AddCypressModules()
                .AddGroupingModule()
                .AddHttpModules()
                .AddIoModule()
                .AddProjectsModule()
                .AddRdbModule()
                .AddSoapModule()
                .AddWinFormsModule();
            
            return services;
        }
    }
}
