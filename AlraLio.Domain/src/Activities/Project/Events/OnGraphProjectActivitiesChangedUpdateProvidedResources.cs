/*
 * Keeps a graph project's custom resource list in step with its nodes. When a node is created, the
 * handler reads the metadata of the node's activity and adds one provider entry per provided
 * resource and one dependency entry per dependency. It tags each entry with a Meta key "NodeId"
 * holding the node's id. On deletion, every custom resource tagged with that id is removed. A
 * modification does both steps, removing then re-adding, so the list reflects the node's current
 * activity.
 */
using System;
using System.Collections.Generic;
using AlraLio.Core.Domain.Events;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Core.Domain.Services;
using AlraLio.Core.Events;
using AlraLio.Domain.Activities.Entities;
using AlraLio.Domain.Activities.Project.Builders;
using AlraLio.Domain.Activities.Project.Entities;
using AlraLio.Domain.Activities.Services;

namespace AlraLio.Domain.Activities.Project.Events
{
    public class OnGraphProjectActivitiesChangedUpdateProvidedResources : IEventHandler<EntityCreated<GraphProjectNode>>, IEventHandler<EntityModified<GraphProjectNode>>,
                                  IEventHandler<EntityDeleted<GraphProjectNode>>
    {
        private readonly IRepository<Activity> _activities;
        private readonly IActivityMetaReader _activityMetaReader;
        private readonly IManager<GraphProjectActivity, GraphProjectActivityBuilder> _manager;

        public OnGraphProjectActivitiesChangedUpdateProvidedResources(IRepository<Activity> activities, IActivityMetaReader activityMetaReader, IManager<GraphProjectActivity, GraphProjectActivityBuilder> manager)
        {
            _activities = activities ?? throw new ArgumentNullException(nameof(activities));
            _activityMetaReader = activityMetaReader ?? throw new ArgumentNullException(nameof(activityMetaReader));
            _manager = manager ?? throw new ArgumentNullException(nameof(manager));
        }

        public void Execute(EntityCreated<GraphProjectNode> args)
        {
            AddNodeResources(args.Entity);
        }

        public void Execute(EntityDeleted<GraphProjectNode> args)
        {
            RemoveNodeResources(args.Entity);
        }

        public void Execute(EntityModified<GraphProjectNode> args)
        {
            // Removing first keeps the re-add from duplicating the entries made for the earlier
            // state of the node. If the node now points at another activity, the old activity's
            // resources are dropped as well.
            RemoveNodeResources(args.Entity);
            AddNodeResources(args.Entity);
        }

        #region Private

        private void AddNodeResources(GraphProjectNode node)
        {
            // The project and the node's activity are fetched fresh by id, and their metadata
            // decides which entries are added.
            var project = _manager.Repository.Find(node.ProjectId);

            var nodeActivity = _activities.Find(node.ActivityId);
            var meta = _activityMetaReader.GetMeta(nodeActivity);

            foreach (var providedResource in meta.ResourceProvider)
            {
                _manager.Factory.Modify(project).AddCustomResourceProvider(resource =>
                {
                    resource.ActivityResourceId = providedResource.ActivityResourceId;
                    resource.Alias = providedResource.Alias;

                    // The NodeId tag is the only link RemoveNodeResources uses to find these
                    // entries again. An entry added without it could not be removed per node.
                    resource.Meta = new Dictionary<string, string>
                    {
                        {"NodeId", node.Id.ToString()}
                    };
                });
            }

            foreach (var dependencyResource in meta.ResourceDependency)
            {
                _manager.Factory.Modify(project).AddCustomResourceDependency(resource =>
                {
                    resource.ActivityResourceId = dependencyResource.ActivityResourceId;
                    resource.Required = dependencyResource.Required;

                    // Dependencies get the same NodeId tag as providers, so one removal pass
                    // clears both kinds.
                    resource.Meta = new Dictionary<string, string>
                    {
                        {"NodeId", node.Id.ToString()}
                    };
                });
            }
        }

        private void RemoveNodeResources(GraphProjectNode node)
        {
            var project = _manager.Repository.Find(node.ProjectId);

            _manager.Factory.Modify(project).RemoveCustomResources(res =>
            {
                string value = null;
                // Resources with a null Meta or without a NodeId key are kept, because ?? false
                // turns a missing Meta into no match. The match compares the string form of
                // node.Id, which is the same form written when adding.
                return (res.Meta?.TryGetValue("NodeId", out value) ?? false) && value == node.Id.ToString();
            });
        }

        #endregion
    }
}
