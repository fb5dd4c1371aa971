/*
 * Declares the GraphQL output fields of a stored restore activity on the shared ActivityType base.
 * The credential id, backup file path, source pdb name and fixed-name flag are read straight from
 * the entity. databaseCredential instead loads the full credential through the injected entity
 * loader.
 */
using GraphQL.Types;
using AlraLio.Domain.Activities.Rdb.Entities;
using AlraLio.Host.Services.Activities.Generics.DataLoader;
using AlraLio.Host.Services.Activities.Generics.Services;
using AlraLio.Host.Services.Activities.Generics.Types;
using AlraLio.Host.Services.Credentials.DatabaseCredentials.Types;
using AlraLio.Providers.GraphQL.DataLoaders;

namespace AlraLio.Host.Services.Activities.Rdb.Types
{
    internal class RdbRestoreActivityType : ActivityType<RdbRestoreActivity>
    {
        public RdbRestoreActivityType(IActivityTypeServices<RdbRestoreActivity> services, IActivityLoader activityLoader, IEntityLoader<Domain.Credentials.DatabaseCredentials.Entities.DatabaseCredential> databaseCredentialLoader) : base(services, activityLoader)
        {
            Field<IdGraphType>().Name(nameof(RdbRestoreActivity.DatabaseCredentialId)).Resolve(x => x.Source.DatabaseCredentialId);
            // Resolves to null when the activity has no credential id, so the loader is only
            // called with a real id.
            Field<DatabaseCredentialType>().Name("databaseCredential").ResolveAsync(async x =>
            {
                if (x.Source.DatabaseCredentialId.HasValue)
                    return await databaseCredentialLoader.LoadByIdAsync(x.Source.DatabaseCredentialId.Value);
                return null;
            });

            Field<StringGraphType>().Name(nameof(RdbRestoreActivity.BackupFilePath)).Resolve(x => x.Source.BackupFilePath);
            Field<StringGraphType>().Name(nameof(RdbRestoreActivity.SourcePdbName)).Resolve(x => x.Source.SourcePdbName);
            Field<BooleanGraphType>().Name(nameof(RdbRestoreActivity.UseFixedDatabaseName)).Resolve(x => x.Source.UseFixedDatabaseName);
        }
    }
}
