/*
 * Builds a database restore activity from its DTO. The handler adds nothing to the generic base
 * except the mapping of the fixed-name flag, the backup path, the source name and the credential
 * id.
 */
using AlraLio.Domain.Activities.Rdb.Builders;
using AlraLio.Domain.Activities.Rdb.Entities;
using AlraLio.Domain.Activities.Services;
using AlraLio.Dtos.Activities.Rdb;
using AlraLio.Host.Services.Core.Activities.Generics;
using AlraLio.Host.Services.Core.Activities.Generics.Services;

namespace AlraLio.Host.Services.Core.Activities.Rdb
{
    public sealed class RdbRestoreActivityHandler : ActivityHandler<RdbRestoreActivity, RdbRestoreActivityBuilder, RdbRestoreActivityDto>
    {
        #region constructors

        public RdbRestoreActivityHandler(IActivityServices<RdbRestoreActivity, RdbRestoreActivityBuilder> services,
            Domain.Auth.Services.IAuthContextAccessor authAccessor,
            IActivityResourcesCache resourcesCache,
            AlraLio.Core.Domain.Services.IManager<Domain.Activities.Entities.ActivityResource, Domain.Activities.Builders.ActivityResourceBuilder> resourcesManager) : base(services, authAccessor, resourcesCache, resourcesManager)
        {
        }

        #endregion

        #region methods

        protected override void BuildActivity(RdbRestoreActivityDto inputDto, RdbRestoreActivityBuilder builder)
        {
            // The first call is a Set* method, yet the chain continues from it, so it returns a
            // builder. All four DTO values are passed through unchanged, and an empty backup path
            // is not rejected here.
            builder.SetUseFixedDatabaseName(inputDto.UseFixedDatabaseName)
                .WithBackupFilePath(inputDto.BackupFilePath)
                .WithSourcePdbName(inputDto.SourcePdbName)
                .WithDatabaseCredentialId(inputDto.DatabaseCredentialId);
        }

        #endregion
    }
}
