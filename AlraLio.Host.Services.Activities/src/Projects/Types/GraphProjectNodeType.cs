/*
 * Exposes a stored GraphProjectNode as a GraphQL output type. Scalar fields read straight from the
 * node, while the related activity and the resource lists are fetched asynchronously through
 * injected loaders, and only when a query asks for them. The activity comes from the Activity
 * entity loader by ActivityId. Consumed and provided resources come from the node loader and are
 * shaped by GraphProjectResourceType, which links back to nodes, so a query can walk from node to
 * resource to node.
 */
using AlraLio.Providers.GraphQL.DataLoaders;
using System;
using System.Collections.Generic;
using AlraLio.Domain.Activities.Entities;
using AlraLio.Domain.Activities.Project.Entities;
using AlraLio.Host.Services.Activities.Generics.Types;
using GraphQL.Types;
using AlraLio.Host.Services.Activities.Project.DataLoader;

namespace AlraLio.Host.Services.Activities.Projects.Types
{
    internal class GraphProjectNodeType : ObjectGraphType<GraphProjectNode>
    {
        public GraphProjectNodeType(IEntityLoader<Activity> activities, IGraphProjectNodeLoader nodes)
        {
            // The schema name follows the CLR class name, so renaming GraphProjectNode also
            // renames this GraphQL type.
            Name = typeof(GraphProjectNode).Name;

            // Uid is read through the GraphProjectRelatedEntity view of the node.
            Field<IdGraphType, Guid>().Name("uid").Resolve(x => (x.Source as GraphProjectRelatedEntity).Uid);

            Field<ActivityType, Activity>().Name("activity").ResolveAsync(context => activities.LoadByIdAsync(context.Source.ActivityId));
            // ActivityId is a long but is exposed as an ID scalar.
            Field<IdGraphType, long>().Name("activityId").Resolve(x => x.Source.ActivityId);
            Field<BooleanGraphType, bool>().Name("ignoreResult").Resolve(x => x.Source.IgnoreResult);
            Field<StringGraphType, string>().Name("activityParametersJson").Resolve(x => x.Source.ActivityParametersJson);
            Field<StringGraphType, string>().Name("uiParametersJson").Resolve(x => x.Source.UiParametersJson);
            // Both resource lists pass the whole node to the loader rather than just its uid.
            Field<ListGraphType<GraphProjectResourceType>, IEnumerable<GraphProjectResource>>().Name("consumeResources").ResolveAsync(context => nodes.LoadConsumeResourcesAsync(context.Source));
            Field<ListGraphType<GraphProjectResourceType>, IEnumerable<GraphProjectResource>>().Name("provideResources").ResolveAsync(context => nodes.LoadProvideResourcesAsync(context.Source));
        }
    }
}
