/*
 * Defines the GraphQL output type for a garbage collector resource, exposing its uid, its flags
 * and its linked project resource. The linked resource comes from the navigation property when it
 * is loaded, and otherwise from the resource loader by ProjectResourceUid.
 */
using System.Threading.Tasks;
using GraphQL.Types;
using AlraLio.Domain.Activities.Project.Entities;
using AlraLio.Host.Services.Activities.Project.DataLoader;

namespace AlraLio.Host.Services.Activities.Projects.Types
{
    internal class GraphProjectGarbageCollectorResourceType : ObjectGraphType<GraphProjectGarbageCollectorResource>
    {
        public GraphProjectGarbageCollectorResourceType(IGraphProjectEntityLoader<GraphProjectResource> resources)
        {
            Name = typeof(GraphProjectGarbageCollectorResource).Name;

            Field<IdGraphType, System.Guid>().Name("uid").Resolve(x => x.Source.Uid);
            Field<IdGraphType, System.Guid>().Name("projectResourceUid").Resolve(context => context.Source.ProjectResourceUid);
            Field<GraphProjectResourceType, GraphProjectResource>().Name("projectResource").ResolveAsync(context => context.Source.ProjectResource != null
                    ? Task.FromResult(context.Source.ProjectResource) : resources.LoadByUidAsync(context.Source.ProjectResourceUid));
            
            // These untyped BooleanGraphType fields read IgnoreResult and CanDispose directly from
            // the entity, with no loader involved.
            Field<BooleanGraphType>().Name("ignoreResult").Resolve(x => x.Source.IgnoreResult);
            Field<BooleanGraphType>().Name("canDispose").Resolve(x => x.Source.CanDispose);
        }
    }
}
