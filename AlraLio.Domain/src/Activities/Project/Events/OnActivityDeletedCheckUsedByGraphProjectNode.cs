/*
 * Blocks deletion of an activity of any Activity type while a graph project node still uses it.
 * The handler finds the nodes whose ActivityId is the deleted entity's Id and gathers their
 * projects. If any project is found, it throws one exception that carries one message per project,
 * giving the activity's and the project's display names and versions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AlraLio.Core.Domain.Events;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Core.Events;
using AlraLio.Domain.Activities.Entities;
using AlraLio.Domain.Activities.Project.Entities;
using AlraLio.Domain.Activities.Repositories;

namespace AlraLio.Domain.Activities.Project.Events
{
    public class OnActivityDeletedCheckUsedByGraphProjectNode<T> : IEventHandler<EntityDeleted<T>> where T : Activity
    {
        private readonly IRepository<Activity> _activities;
        private readonly IRepository<GraphProjectNode> _nodes;
        private readonly IRepository<GraphProjectActivity> _projects;

        public OnActivityDeletedCheckUsedByGraphProjectNode(IRepository<Activity> activities, IRepository<GraphProjectNode> nodes, IRepository<GraphProjectActivity> projects)
        {
            _activities = activities ?? throw new ArgumentNullException(nameof(activities));
            _nodes = nodes ?? throw new ArgumentNullException(nameof(nodes));
            _projects = projects ?? throw new ArgumentNullException(nameof(projects));
        }

        public void Execute(EntityDeleted<T> args)
        {
            // Two lookups: nodes pointing at the deleted activity give project ids, and those ids
            // are then fetched as projects. Entries that come back null are dropped, so an id with
            // no project adds no message.
            var projects = _projects.Find(_nodes.Find(x => x.ActivityId == args.Entity.Id).Select(x => x.ProjectId).ToArray()).Values.Where(x => x != null);

            if (projects.Any())
            {
                var errors = new List<string>();

                // Headers are loaded before the messages are built because the text reads
                // ActivityHeader.DisplayName from the deleted activity and from each project.
                _activities.LoadHeader(args.Entity);
                _activities.LoadHeaders(projects);

                foreach (var project in projects)
                {
                    var text = $"Atividade \"{args.Entity.ActivityHeader.DisplayName}\" na versão \"{args.Entity.Version}\" não pode ser apagada, pois, está sendo utilizada no projeto \"{project.ActivityHeader.DisplayName}\" na versão \"{project.Version}\"";

                    errors.Add(text);
                }

                // Throwing is the only way this handler reports a conflict. When no project uses
                // the activity, it returns without doing anything.
                throw new EntityCantBeDeletedException(errors);
            }
        }
    }
}
