/*
 * Maps ActivityResource to a GraphQL output type with its ID, a required display name and name, an
 * optional description, and its members.
 */
using GraphQL.Types;
using AlraLio.Domain.Activities.Entities;

namespace AlraLio.Host.Services.Activities.Resources.Types
{
    internal class ActivityResourceType : ObjectGraphType<ActivityResource>
    {
        public ActivityResourceType()
        {
            // Resolved through a delegate so that the value is typed as a GraphQL ID.
            Field<IdGraphType>()
                .Name("Id")
                .Resolve(context => context.Source.Id)
                ;
            Field(x => x.Description, nullable: true);
            Field(x => x.DisplayName);
            Field(x => x.Name);
            Field<ListGraphType<ActivityResourceMemberType>>()
                .Name("Members")
                .Resolve(context => context.Source.Members);
        }
    }
}
