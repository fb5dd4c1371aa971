/*
 * Registers the SMTP implementation of the mail dispatcher. The singleton dispatcher asks its
 * factory for a new client on each send.
 */
using Microsoft.Extensions.DependencyInjection;
using AlraLio.Providers.Smtp.Mails;
using AlraLio.Domain.Mails.Services;

namespace AlraLio.Providers.Smtp
{
    public static class ServiceCollectionExtensions
    {
        public static IServiceCollection AddSmtpProvider(this IServiceCollection services)
        {
            services.AddTransient<ISmtpClientFactory, SmtpClientFactory>();
            services.AddSingleton<IMailDispatcher, SmtpMailDispatcher>();

            return services;
        }
    }
}
