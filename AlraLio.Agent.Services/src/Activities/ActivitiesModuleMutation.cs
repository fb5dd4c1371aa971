/*
 * Groups the activity mutations under a single winForms field whose resolver passes the parent
 * source through unchanged.
 */
using GraphQL.Types;
using AlraLio.Agent.Services.Activities.WinForms;

namespace AlraLio.Agent.Services.Activities
{
    internal class ActivitiesModuleMutation : ObjectGraphType
    {
        public ActivitiesModuleMutation()
        {
            Field<WinFormsRequestModuleMutation>()
                .Name("winForms")
                .Resolve(context => context.Source);
        }

    }
}
