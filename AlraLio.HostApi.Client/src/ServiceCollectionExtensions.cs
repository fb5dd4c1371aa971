/*
 * Registers one shared host API client, built from the configured AlraLioHostApiOptions, as a
 * singleton, and exposes its agents, mails and playback clients as singletons resolved from it, so
 * all of them share one HttpClient and agent token header.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using AlraLio.HostApi.Agents;
using AlraLio.HostApi.Mails;
using AlraLio.HostApi.Playback;

namespace AlraLio.HostApi.Client
{
    public static class ServiceCollectionExtensions
    {
        public static IServiceCollection AddHostApi(this IServiceCollection services)
        {
            services.AddSingleton<IAlraLioHostApi>(sp => new AlraLioHostApi(sp.GetRequiredService<IOptions<AlraLioHostApiOptions>>()));

            services.AddSingleton<IAgentsApi>(sp => sp.GetRequiredService<IAlraLioHostApi>().Agents);
            services.AddSingleton<IMailsApi>(sp => sp.GetRequiredService<IAlraLioHostApi>().Mails);
            services.AddSingleton<IPlaybackApi>(sp => sp.GetRequiredService<IAlraLioHostApi>().Playback);

            return services;
        }
    }
}
