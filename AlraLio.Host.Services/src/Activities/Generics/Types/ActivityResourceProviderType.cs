/*
 * Exposes a resource that an activity provides: the raw resource id, the full resource, and the
 * alias under which it is provided. The full resource is fetched through the injected entity
 * loader only when a query selects it.
 */
using GraphQL.DataLoader;
using GraphQL.Types;
using AlraLio.Domain.Activities.Entities;
using AlraLio.Host.Services.Activities.Resources.Types;
using AlraLio.Providers.GraphQL.DataLoaders;

namespace AlraLio.Host.Services.Activities.Generics.Types
{
    internal class ActivityResourceProviderType : ObjectGraphType<ActivityResourceProvider>
    {
        public ActivityResourceProviderType(IEntityLoader<ActivityResource> resources)
        {
            Field<IdGraphType>().Name("ResourceId").Resolve(x => x.Source.ActivityResourceId);
            // Resolved by id through the loader, as in the dependency type, so ResourceId alone
            // avoids the fetch.
            Field<ActivityResourceType, ActivityResource>().Name("Resource")
                .ResolveAsync(x => resources.LoadByIdAsync(x.Source.ActivityResourceId));
            Field<StringGraphType>().Name("Alias").Resolve(x => x.Source.Alias);
        }
    }
}
