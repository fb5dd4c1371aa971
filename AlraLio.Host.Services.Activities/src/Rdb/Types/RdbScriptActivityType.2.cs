/*
 * Declares the GraphQL output fields of a stored script activity on the shared ActivityType base.
 * It exposes the credential id, the script, the environment-variable name and flag, and the
 * context-connection setting straight from the entity. databaseCredential loads the full
 * credential through the injected entity loader, but only when a credential id is present.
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
    internal class RdbScriptActivityType : ActivityType<RdbScriptActivity>
    {
        public RdbScriptActivityType(IActivityTypeServices<RdbScriptActivity> services, IActivityLoader activityLoader, IEntityLoader<Domain.Credentials.DatabaseCredentials.Entities.DatabaseCredential> databaseCredentialLoader) : base(services, activityLoader)
        {
            Field<IdGraphType>().Name(nameof(RdbScriptActivity.DatabaseCredentialId)).Resolve(x => x.Source.DatabaseCredentialId);
            Field<DatabaseCredentialType>().Name("databaseCredential").ResolveAsync(async x =>
            {
                // A missing credential id resolves to null instead of calling the loader.
                if (x.Source.DatabaseCredentialId.HasValue)
                    return await databaseCredentialLoader.LoadByIdAsync(x.Source.DatabaseCredentialId.Value);
                return null;
            });

            Field<StringGraphType>().Name(nameof(RdbScriptActivity.Script)).Resolve(x => x.Source.Script);
            // Exposed as a string made by ToString rather than as a Boolean, so a true value reads
            // "True"; UseEnvironmentVariable below stays a Boolean.
            Field<StringGraphType>().Name(nameof(RdbScriptActivity.UseContextConnection)).Resolve(x => x.Source.UseContextConnection.ToString());
            Field<StringGraphType>().Name(nameof(RdbScriptActivity.EnvironmentVariableName)).Resolve(x => x.Source.EnvironmentVariableName);
            Field<BooleanGraphType>().Name(nameof(RdbScriptActivity.UseEnvironmentVariable)).Resolve(x => x.Source.UseEnvironmentVariable);
        }
    }
}
