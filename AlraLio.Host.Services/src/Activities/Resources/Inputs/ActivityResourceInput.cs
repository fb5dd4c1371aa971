/*
 * Maps a GraphQL input object onto ActivityResourceDto: description is optional, display name and
 * name are required, and members come as an optional list of member inputs.
 */
using GraphQL.Types;
using AlraLio.Dtos.Activities.Resources;

namespace AlraLio.Host.Services.Activities.Resources.Inputs
{
    internal class ActivityResourceInput : InputObjectGraphType<ActivityResourceDto>
    {
        public ActivityResourceInput()
        {
            Field(x => x.Description, nullable: true);
            Field(x => x.DisplayName);
            Field(x => x.Name);
            Field<ListGraphType<ActivityResourceMemberInput>>("Members");
        }
    }
}
