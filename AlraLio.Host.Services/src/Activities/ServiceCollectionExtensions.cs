/*
 * Registers the activities module's GraphQL types, inputs, queries, mutations and loaders in the
 * dependency container in one call. Nearly all of them are singletons, so each graph type is built
 * once and keeps its injected services for the container's lifetime. Only the three generic
 * activity service interfaces are registered as transient open generics. The same collection is
 * returned so calls can be chained.
 */
using Microsoft.Extensions.DependencyInjection;
using AlraLio.Host.Services.Activities.Generics;
using AlraLio.Host.Services.Activities.Generics.DataLoader;
using AlraLio.Host.Services.Activities.Generics.Inputs;
using AlraLio.Host.Services.Activities.Generics.Services;
using AlraLio.Host.Services.Activities.Generics.Types;
using AlraLio.Host.Services.Activities.Headers;
using AlraLio.Host.Services.Activities.Headers.Collections;
using AlraLio.Host.Services.Activities.Headers.DataLoader;
using AlraLio.Host.Services.Activities.Headers.Inputs;
using AlraLio.Host.Services.Activities.Headers.Types;
using AlraLio.Host.Services.Activities.Resources;
using AlraLio.Host.Services.Activities.Resources.Inputs;
using AlraLio.Host.Services.Activities.Resources.Types;

namespace AlraLio.Host.Services.Activities
{
    static class ServiceCollectionExtensions
    {
        public static IServiceCollection AddActivitiesModule(this IServiceCollection services)
        {
            services.AddSingleton<ActivityFamilyType>();
            services.AddSingleton<ActivityMetaType>();
            services.AddSingleton<ActivityParameterType>();
            services.AddSingleton<ActivityResourceDependencyType>();
            services.AddSingleton<ActivityResourceProviderType>();
            services.AddSingleton<ActivityType>();
            services.AddSingleton<CustomParameterInput>();
            services.AddSingleton<CustomResourceDependencyInput>();
            services.AddSingleton<CustomResourceProviderInput>();
            // Open generic mapping: asking for IActivityQueryServices<T> builds
            // LazyActivityQueryServices<T> for that T, with a new instance per resolution; the two
            // lines below work the same way.
            services.AddTransient(typeof(IActivityQueryServices<>), typeof(LazyActivityQueryServices<>));
            services.AddTransient(typeof(IActivityMutationServices<,>), typeof(LazyActivityMutationServices<,>));
            services.AddTransient(typeof(IActivityTypeServices<>), typeof(LazyActivityTypeServices<>));
            services.AddSingleton<ActivityMutation>();
            services.AddSingleton<IActivityLoader, ActivityLoader>();

            // These header types are the ones ActivityHeaderMutation and ActivityHeaderType name
            // as field and argument types.
            services.AddSingleton<ActivityHeaderType>();
            services.AddSingleton<ActivityVersionType>();
            services.AddSingleton<ActivityUserMetaType>();
            services.AddSingleton<ActivityUserGroupPermissionsType>();
            services.AddSingleton<ActivityHeaderInput>();
            services.AddSingleton<ActivityUserGroupPermissionsInput>();

            // One loader instance is shared by every resolution of ActivityHeaderType.
            services.AddSingleton<IActivityHeaderLoader, ActivityHeaderLoader>();
            // As singletons, the mutations keep their injected access control, auth accessor and
            // manager for the container's lifetime.
            services.AddSingleton<ActivityHeaderMutation>();
            services.AddSingleton<ActivityHeaderUserGroupPermissionsMutation>();
            services.AddSingleton<ActivityHeaderResourcesMutation>();

            services.AddSingleton<ActivityResourceType>();
            services.AddSingleton<ActivityResourceMemberType>();
            services.AddSingleton<ActivityResourceMemberInput>();
            services.AddSingleton<ActivityResourceInput>();
            services.AddSingleton<ActivityResourceQuery>();

            services.AddSingleton<FixedActivitiesQuery>();
            services.AddSingleton<ActivitiesModuleQuery>();
            services.AddSingleton<ActivitiesModuleMutation>();

            return services;
        }
    }
}
