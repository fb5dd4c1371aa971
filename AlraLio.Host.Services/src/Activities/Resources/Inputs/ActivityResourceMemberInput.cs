/*
 * Maps a GraphQL input object onto ActivityResourceMemberDto: a signature is required, while the
 * description may be left out.
 */
using GraphQL.Types;
using AlraLio.Dtos.Activities.Resources;

namespace AlraLio.Host.Services.Activities.Resources.Inputs
{
    internal class ActivityResourceMemberInput : InputObjectGraphType<ActivityResourceMemberDto>
    {
        public ActivityResourceMemberInput()
        {
            Field(x => x.Description, nullable: true);
            Field(x => x.Signature);
        }
    }
}
