/*
 * Builds a relational-database comparison activity from its DTO. The constructor forwards
 * dependencies to the generic base, and the override maps the query, the context flag, the ignored
 * fields and the credential onto the builder.
 */
using AlraLio.Domain.Activities.Rdb.Builders;
using AlraLio.Domain.Activities.Rdb.Entities;
using AlraLio.Domain.Activities.Services;
using AlraLio.Dtos.Activities.Rdb;
using AlraLio.Host.Services.Core.Activities.Generics;
using AlraLio.Host.Services.Core.Activities.Generics.Services;

namespace AlraLio.Host.Services.Core.Activities.Rdb
{
    public sealed class RdbCompareActivityHandler : ActivityHandler<RdbCompareActivity, RdbCompareActivityBuilder, RdbCompareActivityDto>
    {
        #region constructors

        public RdbCompareActivityHandler(IActivityServices<RdbCompareActivity, RdbCompareActivityBuilder> services,
            Domain.Auth.Services.IAuthContextAccessor authAccessor,
            IActivityResourcesCache resourcesCache,
            AlraLio.Core.Domain.Services.IManager<Domain.Activities.Entities.ActivityResource, Domain.Activities.Builders.ActivityResourceBuilder> resourcesManager) : base(services, authAccessor, resourcesCache, resourcesManager)
        {
        }

        #endregion

        #region methods

        protected override void BuildActivity(RdbCompareActivityDto inputDto, RdbCompareActivityBuilder builder)
        {
            // The chain copies four DTO values. It also calls WithEmptyMockIfNecessary, which
            // takes no input, so that step runs on every build whatever the DTO contains. Values
            // are not validated here.
            builder.WithQuery(inputDto.Query)
                .WithUseContext(inputDto.UseContext)
                .WithFieldsToIgnore(inputDto.FieldsToIgnore)
                .WithEmptyMockIfNecessary()
                .WithDatabaseCredentialId(inputDto.DatabaseCredentialId);
        }

        #endregion
    }
}
