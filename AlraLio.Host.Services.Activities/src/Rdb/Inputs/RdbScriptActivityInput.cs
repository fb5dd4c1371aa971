/*
 * Declares the GraphQL input fields for saving a script activity. The script, context-connection
 * flag and environment-variable name and flag are declared by property expression, leaving the
 * graph type to come from the CLR type. The credential id and zero-or-fewer-affected-rows behavior
 * name an explicit ID and enum graph type instead.
 */
using AlraLio.Dtos.Activities.Generics;
using AlraLio.Dtos.Activities.Rdb;
using AlraLio.Host.Services.Activities.Generics.Inputs;

namespace AlraLio.Host.Services.Activities.Rdb.Inputs
{
    internal class RdbScriptActivityInput : ActivityInput<RdbScriptActivityDto>
    {
        public RdbScriptActivityInput()
        {
            Field<string>(x => x.Script);
            Field<bool>(x => x.UseContextConnection);
            Field<string>(x => x.EnvironmentVariableName);
            Field<bool>(x => x.UseEnvironmentVariable);
            Field<GraphQL.Types.IdGraphType>(nameof(RdbScriptActivityDto.DatabaseCredentialId));
            Field<GraphQL.Types.EnumerationGraphType<ActivityConditionalBehaviorDto>>(nameof(RdbScriptActivityDto.OnZeroOrLessAffectedRowsBehavior));
        }
    }
}
