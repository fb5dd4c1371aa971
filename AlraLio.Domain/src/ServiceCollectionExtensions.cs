/*
 * Groups the domain's dependency-injection setup into extension methods on IServiceCollection.
 * AddDomain registers core services, the domain modules and the mail helpers, and
 * AddDomainActivities layers the activity-type modules and C# code helpers on top of it.
 * AddDomainEngines and AddDomainActivitiesEngines add the matching runtime engines, and
 * AddWinFormsModule adds the WinForms script activity together with its engine. AddDomainAll and
 * AddDomainAllEngines combine these groups. Each method mutates and returns the same collection so
 * calls can be chained, and several of them call one another.
 */
using Microsoft.Extensions.DependencyInjection;
using AlraLio.Abstractions.Patterns;
using AlraLio.Core;
using AlraLio.Domain.Activities;
using AlraLio.Domain.Activities.WinForms.Serialization;
using AlraLio.Domain.Agents;
using AlraLio.Domain.Auth;
using AlraLio.Domain.Credentials;
using AlraLio.Domain.Environments;
using AlraLio.Domain.Export;
using AlraLio.Domain.Identity;
using AlraLio.Domain.Mails;
using AlraLio.Domain.Mails.Builders;
using AlraLio.Domain.Mails.Validations;
using AlraLio.Domain.Playback;
using AlraLio.Domain.Reports;
using AlraLio.Domain.Schedules;
using AlraLio.Domain.Servers;
using AlraLio.Domain.Tags;
using AlraLio.Domain.TestCases;
using AlraLio.Domain.Templates;
using AlraLio.Engine.Activities.Meta;
using AlraLio.Engine.Core;
using AlraLio.Engine.WinForms;
using AlraLio.Domain.Activities.CSharpCode;
using AlraLio.Domain.Activities.CSharpCode.Builder;
using AlraLio.Domain.Activities.Cypress;
using AlraLio.Domain.Activities.Grouping;
using AlraLio.Domain.Activities.Http;
using AlraLio.Domain.Activities.IO;
using AlraLio.Domain.Activities.Rdb;
using AlraLio.Domain.Activities.Project;
using AlraLio.Domain.Activities.Soap;
using AlraLio.Domain.Activities.WinForms.Builders;
using AlraLio.Domain.Activities.WinForms.Engine;
using AlraLio.Domain.Activities.WinForms.Entities;
using AlraLio.Domain.Import;
using AlraLio.Engine.Activities;
using AlraLio.Domain.Activities.FixedActivities;

namespace AlraLio.Domain
{
    public static class ServiceCollectionExtensions
    {
        public static IServiceCollection AddDomain(this IServiceCollection services)
        {
            // ActivityMetaResolver is not built by the container: the factory returns
            // Singleton<ActivityMetaResolver>.Instance, so every resolution of
            // IActivityMetaResolver yields that one object.
            services.AddAlraLioCore().AddSingleton<IActivityMetaResolver>(sp => Singleton<ActivityMetaResolver>.Instance);

            // Each module extension returns the collection, which is what lets these calls chain.
            services
                .AddActivitiesModule()
                .AddAgentsModule()
                .AddAuthModule()
                .AddEnvironmentsModule()
                .AddServersModule()
                .AddTestCasesModule()
                .AddIdentityModule()
                .AddPlaybackModule()
                .AddSchedulesModule()
                .AddTagsModule()
                .AddTemplatesModule()
                .AddReportsModule()
                .AddCredentialsModule()
                .AddExportModule()
                .AddImportModule();

            // AddMails is private and is reached only through AddDomain, so callers cannot
            // register the mail builder and validations on their own.
            AddMails(services);

            return services;
        }

        public static IServiceCollection AddDomainEngines(this IServiceCollection services)
        {
            // The engine counterpart of AddDomain: it registers the runtime side only, not the
            // domain modules.
            services.AddEngineActivities();

            services.AddPlaybackModuleEngines();

            return services;
        }

        public static IServiceCollection AddDomainActivities(this IServiceCollection services)
        {
            // AddDomain runs first, so every activity module below sits on top of the full domain
            // registration.
            services
                .AddDomain();

            services.AddCypressModule()
                .AddGroupingModule()
                .AddHttpModule()
                .AddIOModule()
                .AddProjectsModule()
                .AddRdbModule()
                .AddSoapModule()
                .AddFixedActivitiesModule();

            // AddCSharpCode is private and is reached only from here.
            services.AddCSharpCode();

            return services;
        }

        public static IServiceCollection AddDomainActivitiesEngines(this IServiceCollection services)
        {
            // AddDomainEngines runs inside this method, so callers do not need to call it
            // separately.
            services
                .AddDomainEngines()
                .AddEngineCore();

            services
                .AddCypressModuleEngine()
                .AddCSharpCodeModuleEngines()
                .AddGroupingModuleEngine()
                .AddHttpModuleEngines()
                .AddIOModuleEngines()
                .AddProjectsModuleEngines()
                .AddRdbModuleEngine()
                .AddSoapModuleEngines()
                .AddFixedActivitiesModuleEngine();

            return services;
        }

        /// <summary>
        /// The only method that puts WinForms services in the container. The script engine is
        /// registered both as its concrete type and as
        /// IActivityEngine&lt;WinFormsScriptActivity&gt;, so either type can be requested.
        /// </summary>
        public static IServiceCollection AddWinFormsModule(this IServiceCollection services)
        {
            services.AddTransient<WinFormsScriptActivityBuilder>();

            services.AddTransient<WinFormsScriptActivitySerializationLoader>();

            services.AddWinFormsEngine()
                .AddTransient<WinFormsScriptActivityEngine>()
                .AddTransient<IActivityEngine<WinFormsScriptActivity>, WinFormsScriptActivityEngine>();

            return services;
        }

        public static IServiceCollection AddDomainAll(this IServiceCollection services)
        {
            // AddDomainActivities already calls AddDomain, so with this chain AddDomain's
            // registrations are added to the collection twice.
            services.AddDomain()
                .AddDomainActivities()
                .AddWinFormsModule();

            return services;
        }

        public static IServiceCollection AddDomainAllEngines(this IServiceCollection services)
        {
            // AddDomainActivitiesEngines already calls AddDomainEngines, so its registrations are
            // added twice here. WinForms engines come only from AddWinFormsModule, not from this
            // method.
            services.AddDomainEngines()
                .AddDomainActivitiesEngines();

            return services;
        }

        /// <summary>
        /// Each of these types is transient, so every resolution gets a new instance.
        /// </summary>
        private static IServiceCollection AddMails(this IServiceCollection services)
        {
            services.AddTransient<MailMessageBuilder>();

            services.AddTransient<MailAddressValidation>();
            services.AddTransient<MailAttachmentValidation>();
            services.AddTransient<MailMessageValidation>();

            return services;
        }

        private static IServiceCollection AddCSharpCode(this IServiceCollection services)
        {
            services.AddTransient<CSharpCodeActivityBuilder>();

            // These builders come from the Builders namespace and are named in full, since the
            // imported CSharpCode.Builder namespace is a different one.
            services.AddTransient<AlraLio.Domain.Activities.CSharpCode.Builders.CSharpScriptBuilder>();
            services.AddTransient<AlraLio.Domain.Activities.CSharpCode.Builders.CSharpScriptReferencesBuilder>();
            services.AddTransient<AlraLio.Domain.Activities.CSharpCode.Builders.AssemblyReferenceBuilder>();

            // The Type overload of AddTransient registers the validation as its own service type,
            // the same as the generic form.
            services.AddTransient(typeof(Activities.CSharpCode.Validations.CSharpCodeCannotHaveDebuggerBreakValidation));

            return services;
        }

    }
}
