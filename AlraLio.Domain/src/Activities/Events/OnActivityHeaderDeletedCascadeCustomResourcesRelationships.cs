using System;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Core.Domain.Services;
using AlraLio.Core.Events;
using AlraLio.Domain.Activities.Entities;

namespace AlraLio.Domain.Activities.Events
{
    /// <summary>
    /// Registered for ActivityHeader deletion and receives the header and relationship
    /// repositories.
    /// </summary>
    public class OnActivityHeaderDeletedCascadeCustomResourcesRelationships : IEventHandler<Core.Domain.Events.EntityDeleted<ActivityHeader>>
    {
        private readonly IRepository<ActivityHeader> _headers;
        private readonly IRepository<ActivityResourceRelationship> _relationships;

        public OnActivityHeaderDeletedCascadeCustomResourcesRelationships(
            IRepository<ActivityHeader> headers,
            IRepository<ActivityResourceRelationship> relationships)
        {
            _headers = headers ?? throw new ArgumentNullException(nameof(headers));
            // Both repositories are required, and a null for either throws at construction.
            _relationships= relationships ?? throw new ArgumentNullException(nameof(relationships));
        }

        public void Execute(Core.Domain.Events.EntityDeleted<ActivityHeader> args)
        {
            // Resources is filled only after the navigations are loaded.
            _headers.LoadAllNavigations(args.Entity);

            // Links of any step (dependencies and providers) to the resources of the deleted
            // header are removed with it.
            foreach (var resource in args.Entity.Resources)
            {
                _relationships.Remove(x => x.ActivityResourceId == resource.Id);
            }
        }
    }
}
