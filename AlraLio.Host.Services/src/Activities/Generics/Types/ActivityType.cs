/*
 * Defines the GraphQL fields common to every activity: id, metadata, display name, description,
 * version, header, custom parameters and custom resources. The generic base is inherited by
 * subtype-specific types, and the non-generic class closes it over the base Activity. The header
 * is loaded through the activity loader only when it is not already on the source. Custom
 * resources are loaded through the repository each time one of the two resource fields resolves.
 */
using GraphQL.Types;
using System;
using System.Linq;
using System.Threading.Tasks;
using AlraLio.Domain.Activities.Entities;
using AlraLio.Domain.Activities.Repositories;
using AlraLio.Host.Services.Activities.Generics.DataLoader;
using AlraLio.Host.Services.Activities.Generics.Services;
using AlraLio.Host.Services.Activities.Headers.Types;

namespace AlraLio.Host.Services.Activities.Generics.Types
{
    public class ActivityType : ActivityType<Activity>
    {
        public ActivityType(IActivityTypeServices<Activity> services, IActivityLoader loader)
            : base(services, loader)
        {
        }
    }

    public abstract class ActivityType<T> : ObjectGraphType<T>
        where T : Activity
    {
        protected IActivityTypeServices<T> _services;

        protected ActivityType(IActivityTypeServices<T> services, IActivityLoader loader)
        {
            _services = services ?? throw new ArgumentNullException(nameof(services));
            // Metadata is produced per activity by the services' MetaReader, not stored on the
            // entity.
            Field<IdGraphType>().Name("Id").Resolve(x => x.Source.Id);
            Field<ActivityMetaType>().Name("meta").Resolve(context => _services.MetaReader.GetMeta(context.Source));

            // The initial name passed here is replaced by displayName.
            Field<StringGraphType, string>("default").Name("displayName")
              .ResolveAsync(async ctx =>
              {
                  // Casting to object makes this a plain reference check, bypassing any overloaded
                  // equality operator on the header type.
                  if ((object)ctx.Source.ActivityHeader == null)
                  {
                      await loader.LoadActivityHeaderAsync(ctx.Source);
                  }
                  // Reads the header back from the source, so this depends on the loader assigning
                  // it onto the activity rather than only returning it.
                  return ctx.Source.ActivityHeader.DisplayName;
              });
            Field<StringGraphType>().Name("Description").Resolve(x => x.Source.Description);
            Field<StringGraphType>().Name("Version").Resolve(x => x.Source.Version);
            Field<ActivityHeaderType, ActivityHeader>().Name("Header")
                .ResolveAsync(ctx => ctx.Source.ActivityHeader != null
                ? Task.FromResult(ctx.Source.ActivityHeader)
                : loader.LoadActivityHeaderAsync(ctx.Source));
            Field<ListGraphType<ActivityParameterType>>().Name(nameof(Activity.CustomParameters))
                .Resolve(x => x.Source.CustomParameters);
            Field<ListGraphType<ActivityResourceDependencyType>>()
                .Name("CustomResourceDependency")
                .Resolve(context =>
                {
                    // Dependencies and providers share one CustomResources collection. Each field
                    // loads it and then filters by subtype, so querying both fields loads it
                    // twice.
                    services.Repository.LoadCustomResources(context.Source);
                    return context.Source.CustomResources.OfType<ActivityResourceDependency>();
                });
            Field<ListGraphType<ActivityResourceProviderType>>()
                .Name("CustomResourceProvider")
                .Resolve(context =>
                {
                    services.Repository.LoadCustomResources(context.Source);
                    return context.Source.CustomResources.OfType<ActivityResourceProvider>();
                });
        }
    }
}
