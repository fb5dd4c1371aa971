/*
 * Exposes a resource that an activity depends on: the raw resource id, the full resource, and
 * whether the dependency is required. The full resource is fetched through the injected entity
 * loader only when a query selects it.
 */
using GraphQL.DataLoader;
using GraphQL.Types;
using AlraLio.Domain.Activities.Entities;
using AlraLio.Host.Services.Activities.Resources.Types;
using AlraLio.Providers.GraphQL.DataLoaders;

namespace AlraLio.Host.Services.Activities.Generics.Types
{
    internal class ActivityResourceDependencyType : ObjectGraphType<ActivityResourceDependency>
    {
        public ActivityResourceDependencyType(IEntityLoader<ActivityResource> resources)
        {
            Field<IdGraphType>().Name("ResourceId").Resolve(x => x.Source.ActivityResourceId);
            // Clients that only need the id can select ResourceId and skip the loader call this
            // field makes.
            Field<ActivityResourceType, ActivityResource>().Name("Resource")
                .ResolveAsync(x => resources.LoadByIdAsync(x.Source.ActivityResourceId));
            Field<BooleanGraphType>().Name("Required").Resolve(x => x.Source.Required);
        }
    }
}
