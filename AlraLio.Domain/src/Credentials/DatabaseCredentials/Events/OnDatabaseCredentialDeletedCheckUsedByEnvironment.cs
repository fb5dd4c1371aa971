/*
 * Handles the deletion event of a DatabaseCredential by finding every EnvironmentSettings row
 * whose DatabaseCredentialId equals the deleted entity's Id. If any exist, it throws
 * EntityCantBeDeletedException with one message per environment. Every matching environment
 * counts, with no further filter.
 */
using System;
using System.Collections.Generic;
using AlraLio.Core.Domain.Events;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Core.Events;
using AlraLio.Domain.Credentials.DatabaseCredentials.Entities;
using AlraLio.Domain.Environments.Entities;
using System.Linq;

namespace AlraLio.Domain.Credentials.DatabaseCredentials.Events
{
    public class OnDatabaseCredentialDeletedCheckUsedByEnvironment
        : IEventHandler<EntityDeleted<DatabaseCredential>>
    {
        private readonly IRepository<EnvironmentSettings> _environments;

        public OnDatabaseCredentialDeletedCheckUsedByEnvironment(
            IRepository<EnvironmentSettings> environments)
        {
            _environments = environments
                ?? throw new ArgumentNullException(nameof(environments));
        }

        public void Execute(EntityDeleted<DatabaseCredential> args)
        {
            var environments = _environments.Store
                .Where(x => x.DatabaseCredentialId == args.Entity.Id)
                .ToArray();

            // Messages are gathered before throwing so the caller sees every referencing
            // environment at once. For two environments A and B, the exception carries two
            // messages.
            if (environments.Any())
            {
                var errorMessages = new List<string>();
                foreach (var e in environments)
                {
                    errorMessages.Add($"Credencial de banco {args.Entity.DisplayName} em uso pelo ambiente {e.DisplayName}");
                }

                throw new EntityCantBeDeletedException(errorMessages);
            }
        }
    }
}
