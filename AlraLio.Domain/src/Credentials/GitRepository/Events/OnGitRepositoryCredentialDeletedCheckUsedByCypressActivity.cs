/*
 * Handles the deletion event of a Git repository credential by refusing the deletion while any
 * Cypress activity that is not soft-deleted still references the credential. It builds one message
 * per such activity, naming the credential and the activity header, and throws
 * EntityCantBeDeletedException with all of them. With no references it returns without doing
 * anything.
 */
using AlraLio.Core.Domain.Events;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Core.Events;
using AlraLio.Domain.Activities.Cypress.Entities;
using AlraLio.Domain.Credentials.GitRepository.Entities;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;

namespace AlraLio.Domain.Credentials.GitRepository.Events
{
    public class OnGitRepositoryCredentialDeletedCheckUsedByCypressActivity : IEventHandler<EntityDeleted<GitRepositoryCredential>>
    {
        private readonly IRepository<CypressActivity> _activities;

        public OnGitRepositoryCredentialDeletedCheckUsedByCypressActivity(
            IRepository<CypressActivity> activities)
        {
            _activities = activities ?? throw new ArgumentNullException(nameof(activities));
        }

        public void Execute(EntityDeleted<GitRepositoryCredential> args)
        {
            var activities = _activities.Store
                .Where(x => x.GitRepositoryCredentialId == args.Entity.Id && !x.DeletedAt.HasValue)
                .Include(x => x.ActivityHeader)
                .ToArray();

            if (activities.Any())
            {
                var messages = new List<string>();

                foreach (var activity in activities)
                {
                    messages.Add($"Credencial Git {args.Entity.DisplayName} em uso pela atividade {activity.ActivityHeader.DisplayName}");
                }

                throw new EntityCantBeDeletedException(messages);
            }
        }
    }
}
