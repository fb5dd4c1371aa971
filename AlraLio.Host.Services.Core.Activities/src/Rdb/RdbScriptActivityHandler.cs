/*
 * Builds a database script activity from its DTO. Dependencies go to the generic base, and the
 * override maps the script text, the connection choice, the environment-variable settings, the
 * affected-rows behaviour and the credential onto the builder.
 */
using AlraLio.Domain.Activities.Rdb.Builders;
using AlraLio.Domain.Activities.Rdb.Entities;
using AlraLio.Domain.Activities.Services;
using AlraLio.Dtos.Activities.Rdb;
using AlraLio.Host.Services.Core.Activities.Generics;
using AlraLio.Host.Services.Core.Activities.Generics.Services;

namespace AlraLio.Host.Services.Core.Activities.Rdb
{
    public sealed class RdbScriptActivityHandler : ActivityHandler<RdbScriptActivity, RdbScriptActivityBuilder, RdbScriptActivityDto>
    {
        #region constructors

        public RdbScriptActivityHandler(IActivityServices<RdbScriptActivity, RdbScriptActivityBuilder> services,
            Domain.Auth.Services.IAuthContextAccessor authAccessor,
            IActivityResourcesCache resourcesCache,
            AlraLio.Core.Domain.Services.IManager<Domain.Activities.Entities.ActivityResource, Domain.Activities.Builders.ActivityResourceBuilder> resourcesManager) : base(services, authAccessor, resourcesCache, resourcesManager)
        {
        }

        #endregion

        #region methods

        protected override void BuildActivity(RdbScriptActivityDto inputDto, RdbScriptActivityBuilder builder)
        {
            // OnZeroOrLessAffectedRowsBehavior is cast to the domain ActivityConditionalBehavior
            // by underlying value, so an out-of-range number is carried across unchecked. The
            // environment-variable name is passed whether or not UseEnvironmentVariable is true.
            builder.SetScript(inputDto.Script)
                .SetUseContextConnection(inputDto.UseContextConnection)
                .SetOnZeroOrLessAffectedRowsBehavior((AlraLio.Domain.Activities.ValueObjects.ActivityConditionalBehavior)inputDto.OnZeroOrLessAffectedRowsBehavior)
                .SetEnvironmentVariableName(inputDto.EnvironmentVariableName)
                .SetUseEnvironmentVariable(inputDto.UseEnvironmentVariable)
                .WithDatabaseCredentialId(inputDto.DatabaseCredentialId);
        }

        #endregion
    }
}
