/*
 * Maps a graph project DTO onto its builder: three project flags first, then four collections in
 * order, which are nodes, edges, resources and garbage-collector resources. Each collection starts
 * with its WithNew* call and then adds one entry per DTO item through a configuration callback.
 * Resources are tied to garbage-collector resources by matching a GC entry's ProjectResourceUid to
 * the resource's Uid.
 */
using System.Linq;
using AlraLio.Domain.Activities.Project.Builders;
using AlraLio.Domain.Activities.Project.Entities;
using AlraLio.Domain.Activities.Project.ValueObjects;
using AlraLio.Domain.Activities.Services;
using AlraLio.Dtos.Activities.Projects;
using AlraLio.Host.Services.Core.Activities.Generics;
using AlraLio.Host.Services.Core.Activities.Generics.Services;

namespace AlraLio.Host.Services.Core.Activities.Project
{
    public sealed class GraphProjectActivityHandler : ActivityHandler<GraphProjectActivity, GraphProjectActivityBuilder, GraphProjectActivityDto>
    {
        #region constructors

        public GraphProjectActivityHandler(IActivityServices<GraphProjectActivity, GraphProjectActivityBuilder> services,
            Domain.Auth.Services.IAuthContextAccessor authAccessor,
            IActivityResourcesCache resourcesCache,
            AlraLio.Core.Domain.Services.IManager<Domain.Activities.Entities.ActivityResource, Domain.Activities.Builders.ActivityResourceBuilder> resourcesManager) : base(services, authAccessor, resourcesCache, resourcesManager)
        {
        }

        #endregion

        #region methods

        /// <summary>
        /// Node, edge and resource entries refer to each other only by uid strings or values copied
        /// from the DTO. Nothing here checks that a source, target, consumer or provider uid names
        /// an existing node.
        /// </summary>
        protected override void BuildActivity(GraphProjectActivityDto inputDto, GraphProjectActivityBuilder builder)
        {
            builder.WithFinalizeResourcesOnFinish(inputDto.FinalizeResourcesOnFinish);
            builder.WithIgnoreResultOnResourcesFinish(inputDto.IgnoreResultOnResourcesFinish);
            builder.WithRootNodeUid(inputDto.RootNodeUid);

            // Each collection section opens with its WithNew* call before any item is added.
            // Edges, resources and garbage-collector resources follow the same pattern.
            builder.WithNewNodes();
            // ToList materialises the DTO sequence so that List.ForEach can be used. A null Nodes
            // collection would throw at this point.
            inputDto.Nodes.ToList()
                .ForEach(item =>
                {
                    builder.WithNewNode(node =>
                    {
                        node.WithUid(item.Uid);
                        node.WithActivityId(item.ActivityId);
                        node.WithActivityParametersJson(item.ActivityParametersJson);
                        node.WithUiParametersJson(item.UiParametersJson);
                        node.WithIgnoreResult(item.IgnoreResult);
                    });
                });

            builder.WithNewEdges();
            inputDto.Edges.ToList()
              .ForEach(item =>
              {
                  builder.WithNewEdge(edge =>
                  {
                      edge.WithUid(item.Uid);
                      // The cast converts by underlying value, so a DTO condition number with no
                      // matching GraphProjectEdgeCondition member still passes through unchecked.
                      edge.WithCondition((GraphProjectEdgeCondition)item.Condition);
                      edge.WithDelay(item.Delay);
                      edge.WithSourceNodeUid(item.SourceNodeUid);
                      edge.WithTargetNodeUid(item.TargetNodeUid);

                      // Interruption code is attached only when the object exists and its Source
                      // has visible text. For example, a Source of "   " is skipped, and that edge
                      // gets no interruption code.
                      if (item.InterruptionCode != null && !string.IsNullOrWhiteSpace(item.InterruptionCode.Source))
                      {
                          edge.WithCSharpInterruptionCode(x => x.Source = item.InterruptionCode.Source);
                      }
                  });
              });


            builder.WithNewResources();
            inputDto.Resources.ToList()
                .ForEach(item =>
                {
                    builder.WithNewResource(resource =>
                    {
                        resource.WithUid(item.Uid);
                        resource.WithConsumerNodeUid(item.ConsumerNodeUid);
                        resource.WithProviderNodeUid(item.ProviderNodeUid);

                        // This is a linear search for each resource, so n resources against m GC
                        // entries costs up to n×m comparisons. Only the first matching GC entry is
                        // used. When none matches, the resource gets no garbage-collector uid.
                        var gcResource = inputDto.GarbageCollectorResources.FirstOrDefault(x => x.ProjectResourceUid == item.Uid);

                        if (gcResource != null)
                        {
                            resource.WithGarbageCollectorResourceUid(gcResource.Uid);
                        }
                    });
                });


            // The GC entries are added after all resources, and their ProjectResourceUid is the
            // same value that was matched against resource uids above.
            builder.WithNewGarbageCollectorResources();
            inputDto.GarbageCollectorResources.ToList()
                .ForEach(item =>
                {
                    builder.WithNewGarbageCollectorResource(garbageCollectorResource =>
                    {
                        garbageCollectorResource.WithUid(item.Uid);
                        garbageCollectorResource.WithProjectResourceUid(item.ProjectResourceUid);
                        garbageCollectorResource.WithIgnoreResult(item.IgnoreResult);

                        garbageCollectorResource.WithCanDispose(item.CanDispose);
                    });
                });
        }

        #endregion
    }
}
