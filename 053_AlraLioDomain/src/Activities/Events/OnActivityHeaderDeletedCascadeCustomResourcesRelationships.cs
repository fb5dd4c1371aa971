using System;
using AlraLio.Core.Domain.Events.Extensions;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Core.Domain.Repositories.Extensions;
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
    }
}
