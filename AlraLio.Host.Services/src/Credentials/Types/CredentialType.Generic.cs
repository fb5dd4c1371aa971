/*
 * Serves as the base GraphQL object type for credential subtypes. It exposes Id, DisplayName, the
 * user-group permissions, and a currentUser field that passes the credential itself to
 * CredentialUserMetaType for the per-user capability flags. Permissions come from the entity when
 * they are already loaded; otherwise they come from a repository query.
 */
using GraphQL;
using GraphQL.Types;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Domain.Credentials.Entities;

namespace AlraLio.Host.Services.Credentials.Types {
    public abstract class CredentialType<T> : ObjectGraphType<T>
        where T : Credential {
        protected IRepository<T> _repository;

        protected CredentialType(IRepository<T> repository) : base() {
            _repository = repository ?? throw new ArgumentNullException(nameof(repository));

            Field<IdGraphType>()
                .Name(nameof(Credential.Id))
                .Resolve(x => x.Source.Id);

            Field<StringGraphType>()
                .Name(nameof(Credential.DisplayName))
                .Resolve(x => x.Source.DisplayName);

            Field<ListGraphType<CredentialUserGroupPermissionsType>, IEnumerable<CredentialUserGroupPermissions>>()
                .Name(nameof(Credential.UserGroupPermissions))
                .ResolveAsync(GetUserGroupPermissions);

            Field<CredentialUserMetaType, Credential>()
                .Name("currentUser")
                .Resolve(context => context.Source);
        }

        /// <summary>
        /// A non-null collection is returned as it is, even when empty, with no query. Only a null
        /// collection leads to a query that filters the repository store by the source Id, flattens
        /// its permissions, and materializes them with ToList.
        /// </summary>
        private async Task<IEnumerable<CredentialUserGroupPermissions>> GetUserGroupPermissions(IResolveFieldContext<T> context) {
            if (context.Source.UserGroupPermissions != null)
                return context.Source.UserGroupPermissions;

            var query = _repository.Store
                .Where(x => x.Id == context.Source.Id)
                .SelectMany(x => x.UserGroupPermissions)
                .ToList();

            return query;
        }
    }
}
