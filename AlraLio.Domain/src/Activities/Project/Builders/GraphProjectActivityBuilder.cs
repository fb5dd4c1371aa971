/*
 * Assembles a graph project activity from its nodes, edges, resources and garbage-collector
 * resources, each made by its own manager's factory builder and attached to the project under
 * construction. The WithNewX() methods delete the stored children whose ProjectId matches the
 * instance and replace the in-memory list. The WithNewX(action) methods append one built child, so
 * a reset must come before adding. Clone and Duplicate rebuild every child from a source project
 * through CopyFrom, giving each child a fresh Guid and rewiring cross-references through Guid
 * maps. Clone can also re-point node activities at copies that carry the instance's version.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using AlraLio.Core.Domain.Services;
using AlraLio.Domain.Activities.Builders;
using AlraLio.Domain.Activities.Project.Entities;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Domain.Activities.Entities;
using AlraLio.Domain.Activities.Services;
using AlraLio.Domain.Activities.Project.Repositories;
using AlraLio.Engine.Code;
using AlraLio.Domain.Activities.CSharpCode.ValueObjects;
using AlraLio.Domain.Activities.Project.Validations;
using AlraLio.Core.Domain.Builders;
using AlraLio.Core.Domain.Entities;
using AlraLio.Domain.Activities.FixedActivities.Entities;

namespace AlraLio.Domain.Activities.Project.Builders
{
    public class GraphProjectActivityBuilder : ActivityBuilder<GraphProjectActivity>
    {
        /// <summary>
        /// Each manager pairs a repository, which the WithNewX() resets use to delete stored
        /// children, with a factory that supplies a fresh child builder for each WithNewX(action)
        /// call.
        /// </summary>
        private readonly IManager<GraphProjectEdge, GraphProjectEdgeBuilder> _edges;
        private readonly IManager<GraphProjectNode, GraphProjectNodeBuilder> _nodes;
        private readonly IManager<GraphProjectResource, GraphProjectResourceBuilder> _resources;
        private readonly IManager<GraphProjectGarbageCollectorResource, GraphProjectGarbageCollectorResourceBuilder> _garbageCollectorResources;

        /// <summary>
        /// _activities supplies the node activities read during copying and receives any cloned
        /// child activity; _projects is used only to load the source project before copying.
        /// </summary>
        private readonly IRepository<Activity> _activities;
        private readonly IActivityCloner _activityCloner;
        private readonly IRepository<GraphProjectActivity> _projects;

        public GraphProjectActivityBuilder(IActivityBuilderServices<GraphProjectActivity> builderServices,
            IManager<GraphProjectEdge, GraphProjectEdgeBuilder> edges,
            IManager<GraphProjectNode, GraphProjectNodeBuilder> nodes,
            IManager<GraphProjectResource, GraphProjectResourceBuilder> resources,
            IManager<GraphProjectGarbageCollectorResource, GraphProjectGarbageCollectorResourceBuilder> garbageCollectorResources,
            IRepository<Activity> activities,
            IActivityCloner activityCloner,
            IRepository<GraphProjectActivity> projects
            ) : base(builderServices)
        {
            // Every dependency is required; a null one fails construction with
            // ArgumentNullException before any validation is registered.
            _edges = edges ?? throw new ArgumentNullException(nameof(edges));
            _nodes = nodes ?? throw new ArgumentNullException(nameof(nodes));
            _resources = resources ?? throw new ArgumentNullException(nameof(resources));
            _garbageCollectorResources = garbageCollectorResources ?? throw new ArgumentNullException(nameof(garbageCollectorResources));
            _activities = activities ?? throw new ArgumentNullException(nameof(activities));
            _activityCloner = activityCloner ?? throw new ArgumentNullException(nameof(activityCloner));
            _projects = projects ?? throw new ArgumentNullException(nameof(projects));
            // These checks are registered for each builder instance, so every project it produces
            // is held to the same rules on recurrency, root node, edge flow, node count and
            // not-ignored nodes.
            Validations.AddType<GraphProjectActivityShouldNotHaveProjectRecurrency>();
            Validations.AddType<GraphProjectShouldHaveARootNode>();
            Validations.AddType<GraphProjectEdgesFlowValidation>();
            Validations.AddType<GraphProjectShouldHaveOneNodeOrMore>();
            Validations.AddType<GraphProjectActivityShouldHaveAtLeastOneNotIgnoredNodeValidator>();
        }

        /// <summary>
        /// Only the node's Uid is stored, so a node that is not in Instance.Nodes can still be
        /// named as root.
        /// </summary>
        public GraphProjectActivityBuilder WithRootNode(GraphProjectNode node) => WithRootNodeUid(node.Uid);
        public GraphProjectActivityBuilder WithRootNodeUid(Guid uid)
        {
            Instance.RootNodeUid = uid;
            return this;
        }

        public GraphProjectActivityBuilder WithNewEdges()
        {
            // Deletes the stored edges whose ProjectId equals this instance's Id, then replaces
            // the list, so edges added earlier are dropped as well; WithNewEdge appends to this
            // list, so the list must exist first.
            _edges.Repository.Remove(x => x.ProjectId == Instance.Id);
            Instance.Edges = new List<GraphProjectEdge>();
            return this;
        }
        public GraphProjectActivityBuilder WithNewEdge(Action<GraphProjectEdgeBuilder> action)
        {
            var builder = _edges.Factory.New();
            action.Invoke(builder);
            // The project link is set after the caller's action runs, so it overrides any project
            // the action set.
            var entity = builder.WithProject(Instance).Build();
            Instance.Edges.Add(entity);
            return this;
        }

        public GraphProjectActivityBuilder WithNewNodes()
        {
            _nodes.Repository.Remove(x => x.ProjectId == Instance.Id);
            Instance.Nodes = new List<GraphProjectNode>();
            return this;
        }
        public GraphProjectActivityBuilder WithNewNode(Action<GraphProjectNodeBuilder> action)
        {
            var builder = _nodes.Factory.New();
            action.Invoke(builder);
            GraphProjectNode entity = builder.WithProject(Instance).Build();
            Instance.Nodes.Add(entity);
            // The first node becomes the root only while no root is set; for example, on a fresh
            // instance, adding A then B leaves A as root. CopyFrom later overrides this with the
            // translated source root.
            if (Instance.Nodes.Count == 1 && Instance.RootNodeUid == default(Guid)) return WithRootNode(entity);
            return this;
        }

        public GraphProjectActivityBuilder WithNewResources()
        {
            _resources.Repository.Remove(x => x.ProjectId == Instance.Id);
            Instance.Resources = new List<GraphProjectResource>();
            return this;
        }
        public GraphProjectActivityBuilder WithNewResource(Action<GraphProjectResourceBuilder> action)
        {
            var builder = _resources.Factory.New();
            action.Invoke(builder);
            GraphProjectResource entity = builder.WithProject(Instance).Build();
            Instance.Resources.Add(entity);
            return this;
        }

        public GraphProjectActivityBuilder WithNewGarbageCollectorResources()
        {
            _garbageCollectorResources.Repository.Remove(x => x.ProjectId == Instance.Id);
            Instance.GarbageCollectorResources = new List<GraphProjectGarbageCollectorResource>();
            return this;
        }
        public GraphProjectActivityBuilder WithNewGarbageCollectorResource(Action<GraphProjectGarbageCollectorResourceBuilder> action)
        {
            var builder = _garbageCollectorResources.Factory.New();
            action.Invoke(builder);
            GraphProjectGarbageCollectorResource entity = builder.WithProject(Instance).Build();
            Instance.GarbageCollectorResources.Add(entity);
            return this;
        }

        public GraphProjectActivityBuilder WithFinalizeResourcesOnFinish(bool finalizeResourcesOnFinish)
        {
            Instance.FinalizeResourcesOnFinish = finalizeResourcesOnFinish;
            return this;
        }

        public GraphProjectActivityBuilder WithIgnoreResultOnResourcesFinish(bool ignoreResultOnResourcesFinish)
        {
            Instance.IgnoreResultOnResourcesFinish = ignoreResultOnResourcesFinish;
            return this;
        }

        /// <summary>
        /// Clone copies with replicateChildrenActivities true and Duplicate with false; both fill
        /// the children before handing off to the base implementation.
        /// </summary>
        public override IBuilder<GraphProjectActivity> Clone(GraphProjectActivity toClone)
        {
            CopyFrom(toClone, true);
            return base.Clone(toClone);
        }

        public override IBuilder<GraphProjectActivity> Duplicate(GraphProjectActivity toDuplicate)
        {
            CopyFrom(toDuplicate, false);
            return base.Duplicate(toDuplicate);
        }

        /// <summary>
        /// Loads the source, copies its two flags, then rebuilds nodes, edges, resources and
        /// garbage-collector resources in that order, because each later step maps old Guids
        /// through maps filled by an earlier step.
        /// </summary>
        private IBuilder<GraphProjectActivity> CopyFrom(GraphProjectActivity copyTo, bool replicateChildrenActivities = false)
        {
            _projects.Load(copyTo);
            WithFinalizeResourcesOnFinish(copyTo.FinalizeResourcesOnFinish);
            WithIgnoreResultOnResourcesFinish(copyTo.IgnoreResultOnResourcesFinish);

            WithNewNodes();
            // Fetches every node's activity in one call, keyed by activity id; each node then
            // reads its activity from this dictionary.
            IDictionary<long, Activity> activities = _activities.Find(copyTo.Nodes.Select(x => x.ActivityId));
            var nodeMap = new Dictionary<Guid, Guid>();
            foreach (GraphProjectNode node in copyTo.Nodes ?? Enumerable.Empty<GraphProjectNode>())
            {
                // Each old node Uid gets its new Guid before the node is built, so the root, edges
                // and resources can be translated; for example, nodes A and B map to A' and B',
                // and an edge A→B becomes A'→B'.
                nodeMap[node.Uid] = Guid.NewGuid();

                WithNewNode(a =>
                {
                    Activity currentActivity = activities[node.ActivityId];

                    // Replication happens only for Clone, and only for a non-fixed activity at the
                    // same version as the source project; any other activity, including a fixed
                    // one, stays shared with the source.
                    if (replicateChildrenActivities && currentActivity != null && currentActivity.Version == copyTo.Version && !(currentActivity is FixedActivity))
                    {
                        // Looks for an activity of the same header already at the instance's
                        // version before cloning; when one is found, no new clone is made.
                        Activity newActivity = _activities.FirstOrDefault(x => x.ActivityHeaderId == currentActivity.ActivityHeaderId && x.Version == Instance.Version);
                        if (newActivity == null)
                        {
                            // The clone is built at the instance's version and added to the
                            // repository, and the node then points at it instead of the original.
                            newActivity = _activityCloner.Clone(activities[node.ActivityId], Instance.Version).Build<Activity>();
                            _activities.Add(newActivity);
                        }
                        currentActivity = newActivity;
                    }


                    // Parameters and the ignore flag are copied unchanged; only the activity and
                    // the Uid can differ from the source node.
                    a.WithActivity(currentActivity)
                     .WithActivityId(currentActivity.Id)
                     .WithActivityParametersJson(node.ActivityParametersJson)
                     .WithIgnoreResult(node.IgnoreResult)
                     .WithUid(nodeMap[node.Uid])
                     .WithUiParametersJson(node.UiParametersJson);
                });
            }
            // Replaces the first-node default from WithNewNode with the translated source root;
            // the source root Uid must be one of the source nodes' Uids or this lookup throws.
            WithRootNodeUid(nodeMap[copyTo.RootNodeUid]);
            WithNewEdges();
            foreach (GraphProjectEdge edge in copyTo.Edges ?? Enumerable.Empty<GraphProjectEdge>())
            {
                WithNewEdge(a =>
                {
                    // Endpoint Uids are translated through nodeMap, while the edge itself gets an
                    // unrelated new Guid; condition and delay are copied as they are.
                    a
                     .WithCondition(edge.Condition)
                     .WithDelay(edge.Delay)
                     .WithSourceNodeUid(nodeMap[edge.SourceNodeUid])
                     .WithTargetNodeUid(nodeMap[edge.TargetNodeUid])
                     .WithUid(Guid.NewGuid());

                    // A new CSharpScript object receives the source script's References and
                    // Source, so the new edge does not hold the source edge's code object.
                    if (edge.InterruptionCode != null)
                    {
                        a.WithCSharpInterruptionCode(code => 
                        {
                            code.References = (edge.InterruptionCode as CSharpScript).References;
                            code.Source = edge.InterruptionCode.Source;
                        });
                    }
                });
            }

            // The collector map is filled first, keyed by the old resource Uid each collector
            // points at, because new resources need their collector's new Uid before collectors
            // are rebuilt; for example, a collector for resource r gets new Uid g', and r is
            // rebuilt with GarbageCollectorResourceUid g'. Two collectors for one resource make
            // Add throw.
            var newGraphProjectResourcesMap = new Dictionary<Guid, Guid>();
            var newGraphProjectGarbageCollectorResourcesMap = new Dictionary<Guid, Guid>();
            foreach (GraphProjectGarbageCollectorResource garbageCollectorResource in copyTo.GarbageCollectorResources ?? Enumerable.Empty<GraphProjectGarbageCollectorResource>())
            {
                newGraphProjectGarbageCollectorResourcesMap.Add(garbageCollectorResource.ProjectResourceUid, Guid.NewGuid());
            }

            WithNewResources();

            foreach (GraphProjectResource resource in copyTo.Resources ?? Enumerable.Empty<GraphProjectResource>())
            {
                WithNewResource(a =>
                {
                    // Every source resource needs a collector that points at its Uid; otherwise
                    // this lookup throws KeyNotFoundException.
                    Guid newGarbageCollectorUid = newGraphProjectGarbageCollectorResourcesMap[resource.Uid];
                    Guid newCollectorResourceUid = Guid.NewGuid();
                    a
                     .WithConsumerNodeUid(nodeMap[resource.ConsumerNodeUid])
                     .WithProviderNodeUid(nodeMap[resource.ProviderNodeUid])
                     .WithGarbageCollectorResourceUid(newGarbageCollectorUid)
                     .WithUid(newCollectorResourceUid);

                    // Records the old-to-new resource Uid while WithNewResource invokes this
                    // action, so the map is complete before the collectors are rebuilt below.
                    newGraphProjectResourcesMap.Add(resource.Uid, newCollectorResourceUid);
                });
            }

            WithNewGarbageCollectorResources();

            foreach (GraphProjectGarbageCollectorResource garbageCollectorResource in copyTo.GarbageCollectorResources ?? Enumerable.Empty<GraphProjectGarbageCollectorResource>())
            {
                WithNewGarbageCollectorResource(a =>
                {
                    Guid oldResourceUid = garbageCollectorResource.ProjectResourceUid;
                    // The collector keeps the Uid reserved for it above, which equals the new
                    // resource's GarbageCollectorResourceUid, and points at the resource's new
                    // Uid; old r and g become r' and g', with r'→g' and g'→r'.
                    Guid newUid = newGraphProjectGarbageCollectorResourcesMap[oldResourceUid];
                    Guid projectResourceUid = newGraphProjectResourcesMap[garbageCollectorResource.ProjectResourceUid];
                    a
                     .WithCanDispose(garbageCollectorResource.CanDispose)
                     .WithIgnoreResult(garbageCollectorResource.IgnoreResult)
                     .WithProjectResourceUid(projectResourceUid)
                     .WithUid(newUid);
                });
            }

            return this;
        }
    }
}
