using AlraLio.Dtos.Activities.Rdb;
using AlraLio.Host.Services.Activities.Generics.Inputs;

namespace AlraLio.Host.Services.Activities.Rdb.Inputs
{
    /// <summary>
    /// Input for saving a compare activity: the context flag, query, mock value, credential id and
    /// the fields left out of the comparison.
    /// </summary>
    internal class RdbCompareActivityInput : ActivityInput<RdbCompareActivityDto>
    {
        public RdbCompareActivityInput()
        {
            Field<GraphQL.Types.BooleanGraphType>(nameof(RdbCompareActivityDto.UseContext));
            Field<GraphQL.Types.StringGraphType>(nameof(RdbCompareActivityDto.Query));
            Field<GraphQL.Types.StringGraphType>(nameof(RdbCompareActivityDto.MockValue));
            Field<GraphQL.Types.IdGraphType>(nameof(RdbCompareActivityDto.DatabaseCredentialId));
            Field<GraphQL.Types.ListGraphType<GraphQL.Types.StringGraphType>>(nameof(RdbCompareActivityDto.FieldsToIgnore));
        }
    }
}
