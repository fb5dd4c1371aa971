/*
 * Registers the mail module's GraphQL input types and its mutation as transient services, so each
 * resolution yields a new instance; the collection is returned for chaining.
 */
using AlraLio.Domain.Mails.Services;
using AlraLio.Host.Services.Mails.Inputs;
using Microsoft.Extensions.DependencyInjection;

namespace AlraLio.Host.Services.Mails
{
    internal static class ServiceCollectionExtensions
    {
        public static IServiceCollection AddMailsModule(this IServiceCollection services)
        {
            services.AddTransient<MailAddressInput>();
            services.AddTransient<MailAttachmentInput>();
            services.AddTransient<MailMessageInput>();
            
            services.AddTransient<MailsMutation>();

            return services;
        }
    }
}
