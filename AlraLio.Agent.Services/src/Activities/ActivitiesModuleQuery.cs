/*
 * Groups the activity queries into rdb, winForms and cSharpCode fields. Each resolver returns the
 * parent's source unchanged, so the nested module types act as namespaces that resolve their own
 * fields.
 */
using GraphQL.Types;
using AlraLio.Agent.Services.Activities.Rdb;
using AlraLio.Agent.Services.Activities.WinForms;

namespace AlraLio.Agent.Services.Activities
{
    internal class ActivitiesModuleQuery : ObjectGraphType
    {
        public ActivitiesModuleQuery()
        {
            Field<RdbModuleQuery>()
                .Name("rdb")
                .Resolve(context => context.Source);

            Field<WinFormsRequestModuleQuery>()
                .Name("winForms")
                .Resolve(context => context.Source);

            Field<CSharpCodeModuleQuery>()
                .Name("cSharpCode")
                .Resolve(context => context.Source);
        }
    }
}
