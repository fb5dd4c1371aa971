/*
 * Registers the WinForms request module: the request manager and the cancellation-token manager as
 * singletons, so all consumers share one instance of each, plus the mutation type.
 */
using Microsoft.Extensions.DependencyInjection;
using AlraLio.Agent.Services.Activities.WinForms.Services;
using AlraLio.Domain.Activities.WinForms.Contracts;

namespace AlraLio.Agent.Services.Activities.WinForms
{
    internal static class ServiceCollectionExtension
    {
        public static IServiceCollection AddWinFormsRequestModule(this IServiceCollection services)
        {
            services
                .AddSingleton<IWinFormsRequestManager, WinFormsRequestManager>()
                .AddSingleton<IWinFormsRequestCancellationTokenSourceManager, WinFormsRequestCancellationTokenSourceManager>();

            // The mutation type is a singleton, so its injected managers live for the whole
            // application.
            services.AddSingleton<WinFormsRequestModuleMutation>();

            return services;
        }


    }
}
