/*
 * Registers the "rdbScript" mutation, which creates and updates activities that run a script
 * against a relational database. Its only logic maps the "data" argument onto the script builder.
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
    [ActivityMutation("rdbScript", "Atividades de script de banco")]
    class RdbScriptActivityMutation : CreateAndUpdateActivityMutation<RdbScriptActivity, RdbScriptActivityBuilder, RdbScriptActivityType, RdbScriptActivityInput>
    {
        public RdbScriptActivityMutation(IActivityMutationServices<RdbScriptActivity, RdbScriptActivityBuilder> services, IAuthContextAccessor authAccessor) : base(services, authAccessor)
        {
        }

        protected override void BuildActivity(IResolveFieldContext<object> context, RdbScriptActivityBuilder builder)
        {
            var data = context.GetArgument<RdbScriptActivityDto>("data");
            // Copies the script, the context-connection flag, the environment variable name and
            // flag, and the credential id onto the builder. The behavior for zero or fewer
            // affected rows is turned into the domain enum by a plain cast. That cast keeps the
            // numeric value, so each DTO member maps to the domain member with the same number.
            builder
                .SetScript(data.Script)
                .SetUseContextConnection(data.UseContextConnection)
                .SetOnZeroOrLessAffectedRowsBehavior((AlraLio.Domain.Activities.ValueObjects.ActivityConditionalBehavior)data.OnZeroOrLessAffectedRowsBehavior)
                .SetEnvironmentVariableName(data.EnvironmentVariableName)
                .SetUseEnvironmentVariable(data.UseEnvironmentVariable)
                .WithDatabaseCredentialId(data.DatabaseCredentialId);
        }
    }
}
