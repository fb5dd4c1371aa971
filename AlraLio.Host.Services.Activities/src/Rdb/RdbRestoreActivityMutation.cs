/*
 * Registers the "rdbRestore" mutation, which creates and updates database restore activities. As
 * with the other activity mutations here, it only maps the "data" argument onto the builder.
 * Creating and updating the activity is left to the generic base type.
 */
using GraphQL;
using GraphQL.Types;
using AlraLio.Domain.Activities.Rdb.Builders;
using AlraLio.Domain.Activities.Rdb.Entities;
using AlraLio.Domain.Auth.Services;
using AlraLio.Dtos.Activities.Rdb;
using AlraLio.Host.Services.Activities.Generics;
using AlraLio.Host.Services.Activities.Generics.Attributes;
using AlraLio.Host.Services.Activities.Generics.Services;
using AlraLio.Host.Services.Activities.Rdb.Inputs;
using AlraLio.Host.Services.Activities.Rdb.Types;

namespace AlraLio.Host.Services.Activities.Rdb
{
    [ActivityMutation("rdbRestore", "Atividades de resturação de banco")]
    class RdbRestoreActivityMutation : CreateAndUpdateActivityMutation<RdbRestoreActivity, RdbRestoreActivityBuilder, RdbRestoreActivityType, RdbRestoreActivityInput>
    {
        public RdbRestoreActivityMutation(IActivityMutationServices<RdbRestoreActivity, RdbRestoreActivityBuilder> services, IAuthContextAccessor authAccessor) : base(services, authAccessor)
        {
        }

        /// <summary>
        /// Copies the restore settings onto the builder in one chain: the fixed-database-name flag,
        /// the backup file path, the source name and the credential id. Nothing is validated or
        /// defaulted at this step.
        /// </summary>
        protected override void BuildActivity(IResolveFieldContext<object> context, RdbRestoreActivityBuilder builder)
        {
            var data = context.GetArgument<RdbRestoreActivityDto>("data");
            builder
                .SetUseFixedDatabaseName(data.UseFixedDatabaseName)
                .WithBackupFilePath(data.BackupFilePath)
                .WithSourcePdbName(data.SourcePdbName)
                .WithDatabaseCredentialId(data.DatabaseCredentialId);
        }
    }
}
