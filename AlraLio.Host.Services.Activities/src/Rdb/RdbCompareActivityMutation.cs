/*
 * Registers the "rdbCompare" GraphQL mutation, which creates and updates activities that compare
 * relational databases. Its only logic is the protected BuildActivity override, the builder step
 * of the generic create-and-update mutation it derives from.
 */
using GraphQL;
using GraphQL.Types;
using AlraLio.Domain.Activities.Rdb.Builders;
using AlraLio.Domain.Activities.Rdb.Entities;
using AlraLio.Domain.Auth.Services;
using AlraLio.Dtos.Activities.Rdb;
using AlraLio.Engine.Rdb;
using AlraLio.Host.Services.Activities.Generics;
using AlraLio.Host.Services.Activities.Generics.Attributes;
using AlraLio.Host.Services.Activities.Generics.Services;
using AlraLio.Host.Services.Activities.Rdb.Inputs;
using AlraLio.Host.Services.Activities.Rdb.Types;

namespace AlraLio.Host.Services.Activities.Rdb
{
    [ActivityMutation("rdbCompare", "Atividade de comparação de bancos relacionais")]
    class RdbCompareActivityMutation : CreateAndUpdateActivityMutation<RdbCompareActivity, RdbCompareActivityBuilder, RdbCompareActivityType, RdbCompareActivityInput>
    {
        public RdbCompareActivityMutation(IActivityMutationServices<RdbCompareActivity, RdbCompareActivityBuilder> services, IAuthContextAccessor authAccessor, IRdbComparer rdbComparer) : base(services, authAccessor)
        {
        }

        /// <summary>
        /// Reads the "data" argument as a compare-activity DTO and copies five settings onto the
        /// builder: the query, the mock value, the use-context flag, the fields to ignore and the
        /// database credential id. Values pass through as received, with no checks or defaults
        /// here.
        /// </summary>
        protected override void BuildActivity(IResolveFieldContext<object> context, RdbCompareActivityBuilder builder)
        {
            var data = context.GetArgument<RdbCompareActivityDto>("data");
            builder
                .WithQuery(data.Query)
                .WithMockValue(data.MockValue)
                .WithUseContext(data.UseContext)
                .WithFieldsToIgnore(data.FieldsToIgnore)
                .WithDatabaseCredentialId(data.DatabaseCredentialId);
        }
    }
}
