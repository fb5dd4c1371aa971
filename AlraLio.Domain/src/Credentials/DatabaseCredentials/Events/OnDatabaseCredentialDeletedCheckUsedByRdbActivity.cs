/*
 * Rejects the deletion of a DatabaseCredential still referenced by RDB activities. It queries the
 * activities pointing at the credential's Id that have no DeletedAt value and eagerly loads each
 * one's ActivityHeader. It then throws EntityCantBeDeletedException with one message per activity.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using AlraLio.Core.Domain.Events;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Core.Events;
using AlraLio.Domain.Activities.Rdb.Entities;
using AlraLio.Domain.Credentials.DatabaseCredentials.Entities;

namespace AlraLio.Domain.Credentials.DatabaseCredentials.Events
{
    public class OnDatabaseCredentialDeletedCheckUsedByRdbActivity
        : IEventHandler<EntityDeleted<DatabaseCredential>>
    {
        private readonly IRepository<RdbActivity> _activities;

        public OnDatabaseCredentialDeletedCheckUsedByRdbActivity(
            IRepository<RdbActivity> activities)
        {
            _activities = activities
                ?? throw new ArgumentNullException(nameof(activities));
        }

        public void Execute(EntityDeleted<DatabaseCredential> args)
        {
            // Activities with DeletedAt set are skipped, so only those not marked deleted block
            // removal. The Include is needed because each message reads
            // ActivityHeader.DisplayName, which this query has to load.
            var activities = _activities.Store
                .Where(x => x.DatabaseCredentialId == args.Entity.Id &&
                       x.DeletedAt.HasValue == false)
                .Include(x => x.ActivityHeader)
                .ToArray();

            if (activities.Any())
            {
                var errorMessages = new List<string>();
                foreach (var a in activities)
                {
                    errorMessages.Add($"Credencial de banco {args.Entity.DisplayName} em uso pela atividade {a.ActivityHeader.DisplayName}");
                }

                throw new EntityCantBeDeletedException(errorMessages);
            }
        }
    }
}
