/*
 * Builds the GraphQL output fields of a stored compare activity on top of the shared ActivityType
 * base. Most fields read straight from the entity. mockView is recomputed on every resolve by the
 * injected comparer from the stored mock text. databaseCredential is fetched through the entity
 * loader, and only when the activity holds a credential id.
 */
using GraphQL.Types;
using AlraLio.Domain.Activities.Rdb.Entities;
using AlraLio.Engine.Rdb;
using AlraLio.Host.Services.Activities.Generics.DataLoader;
using AlraLio.Host.Services.Activities.Generics.Services;
using AlraLio.Host.Services.Activities.Generics.Types;
using AlraLio.Host.Services.Credentials.DatabaseCredentials.Types;
using AlraLio.Providers.GraphQL.DataLoaders;
using AlraLio.Providers.GraphQL.Types;

namespace AlraLio.Host.Services.Activities.Rdb.Types
{
    /// <summary>
    /// GraphQL output type for a compare activity: exposes the query, the stored mock and a tabular
    /// view of it, the fields left out of the comparison, plus the database credential it runs
    /// against.
    /// </summary>
    internal class RdbCompareActivityType : ActivityType<RdbCompareActivity>
    {
        public RdbCompareActivityType(IActivityTypeServices<RdbCompareActivity> services, IActivityLoader activityLoader, IRdbComparer rdbComparer, IEntityLoader<Domain.Credentials.DatabaseCredentials.Entities.DatabaseCredential> databaseCredentialLoader) : base(services, activityLoader)
        {
            Field<StringGraphType>().Name(nameof(RdbCompareActivity.Query)).Resolve(x => x.Source.Query);
            Field<StringGraphType>().Name(nameof(RdbCompareActivity.MockValue)).Resolve(x => x.Source.MockValue);
            // The view is derived here rather than stored, so it always reflects the current
            // MockValue.
            Field<TwoDimensionalListGraphType<StringGraphType>>().Name("mockView").Resolve(context =>
            {
                // A null or empty mock yields null instead of handing an empty string to
                // GetMockView.
                if (string.IsNullOrEmpty(context.Source.MockValue))
                    return null;

                return rdbComparer.GetMockView(context.Source.MockValue);
            });
            Field<IdGraphType>().Name(nameof(RdbCompareActivity.DatabaseCredentialId)).Resolve(x => x.Source.DatabaseCredentialId);
            // Without a credential id the field resolves to null and the loader is never called.
            Field<DatabaseCredentialType>().Name("databaseCredential").ResolveAsync(async x =>
            {
                if (x.Source.DatabaseCredentialId.HasValue)
                    return await databaseCredentialLoader.LoadByIdAsync(x.Source.DatabaseCredentialId.Value);
                return null;
            });
            Field<BooleanGraphType>().Name(nameof(RdbCompareActivity.UseContext)).Resolve(x => x.Source.UseContext);
            Field<ListGraphType<StringGraphType>>().Name(nameof(RdbCompareActivity.FieldsToIgnore)).Resolve(x => x.Source.FieldsToIgnore);
        }
    }
}
