/*
 * Exposes a "delete" mutation on one credential. The credential id arrives as the source, resolved
 * by the parent "credential" field after its access check.
 */
using System;
using GraphQL.Types;
using AlraLio.Host.Services.Credentials.Types;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Domain.Credentials.Entities;
using AlraLio.Domain.Identity.Services;

namespace AlraLio.Host.Services.Credentials
{
    internal class CredentialMutation : ObjectGraphType<long>
    {
        readonly IEntityAccessControl<Credential> _accessControl;
        readonly IRepository<Credential> _repository;

        public CredentialMutation(
            IEntityAccessControl<Credential> accessControl,
            IRepository<Credential> repository) : this()
        {
            _accessControl = accessControl ?? throw new ArgumentNullException(nameof(accessControl));
            _repository = repository ?? throw new ArgumentNullException(nameof(repository));
        }

        private CredentialMutation()
        {
            Field<IdGraphType>()
                .Name("delete")
                .Description("Apagar a credencial")
                .ResolveAsync(async context =>
                {                                     
                    // The delete permission is checked before removal, so a failed check throws
                    // and Remove is never called.
                    await _accessControl.CheckCurrentUserCanDeleteAsync(context.Source);

                    _repository.Remove(context.Source);
                    // The same id is returned so the client can see which credential was removed.
                    return context.Source;
                });
        }
    }
}
