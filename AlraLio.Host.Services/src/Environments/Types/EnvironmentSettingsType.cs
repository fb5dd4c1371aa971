/*
 * Maps an environment settings entity to its GraphQL output type, resolving scalar fields straight
 * from the source and related data on demand. The linked database credential comes through an
 * entity loader. User-group permissions fall back to a repository query when the entity's
 * collection is null. The currentUser field pairs the environment with the current user for a
 * separate meta type. The user context and repository are wrapped in Lazy, so they are resolved
 * only when those fields are first used.
 */
using GraphQL;
using GraphQL.Types;
using System;
using AlraLio.Domain.Environments.Entities;
using AlraLio.Providers.GraphQL.Types;
using System.Linq;
using AlraLio.Providers.GraphQL.DataLoaders;
using AlraLio.Domain.Credentials.DatabaseCredentials.Entities;
using AlraLio.Host.Services.Credentials.DatabaseCredentials.Types;
using AlraLio.Domain.Identity.Services;
using AlraLio.Domain.Identity.Entities;
using AlraLio.Core.Domain.Repositories;

namespace AlraLio.Host.Services.Environments.Types
{
    internal class EnvironmentSettingsType : ObjectGraphType<EnvironmentSettings>
    {
        private readonly Lazy<IUserContext> _userContext;
        private readonly Lazy<IRepository<EnvironmentSettings>> _environments;
        private readonly IEntityLoader<DatabaseCredential> _databaseCredentialLoader;

        public EnvironmentSettingsType(
            Lazy<IUserContext> userContext,
            Lazy<IRepository<EnvironmentSettings>> environments,
            IEntityLoader<DatabaseCredential> databaseCredentialLoader)
        {
            _userContext = userContext ?? throw new ArgumentNullException(nameof(userContext));
            _environments = environments ?? throw new ArgumentNullException(nameof(environments));
            _databaseCredentialLoader = databaseCredentialLoader ?? throw new ArgumentNullException(nameof(databaseCredentialLoader));

            Field<IdGraphType>().Name("id").Resolve(x => x.Source.Id);
            Field(x => x.DisplayName);
            Field(X => X.WorkDirectory, nullable: true);

            Field<ListGraphType<StringKeyValueType>>().Name("custom").Resolve(x => x.Source.Custom.ToList());
            Field<IdGraphType>().Name("databaseCredentialId").Resolve(x => x.Source.DatabaseCredentialId);

            // Yields null when no credential id is set. Otherwise the loader fetches the
            // credential by its id.
            Field<DatabaseCredentialType>().Name("databaseCredential")
                .ResolveAsync(async x => x.Source.DatabaseCredentialId.HasValue 
                    ? await _databaseCredentialLoader.LoadByIdAsync(x.Source.DatabaseCredentialId.Value)
                    : null
                );

            Field<ListGraphType<EnvironmentUserGroupPermissionType>>().Name("userGroupPermissions").Resolve(GetUserGroupPermissions);

            // Resolves to a tuple of the environment and the current user, so the meta type
            // receives both.
            Field<EnvironmentSettingsUserMetaType, (EnvironmentSettings, User)>("default")
                .Name("currentUser")
                .Resolve(context => (context.Source, _userContext.Value.CurrentUser));
        }

        /// <summary>
        /// Returns the entity's permissions when the collection is present. When it is null, they
        /// are queried from the repository store by the environment's id and materialised into a
        /// list.
        /// </summary>
        private object GetUserGroupPermissions(IResolveFieldContext<EnvironmentSettings> context)
        {
            if (context.Source.UserGroupPermissions != null)
                return context.Source.UserGroupPermissions;

            return _environments.Value.Store
                .Where(x => x.Id == context.Source.Id)
                .SelectMany(x => x.UserGroupPermissions)
                .ToList();
        }
    }
}
