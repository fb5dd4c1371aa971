/*
 * Describes the GraphQL input for an activity header DTO: an optional display name plus lists of
 * user-group permission inputs and custom resource inputs.
 */
using GraphQL.Types;
using AlraLio.Dtos.Activities.Headers;
using AlraLio.Host.Services.Activities.Resources.Inputs;

namespace AlraLio.Host.Services.Activities.Headers.Inputs
{
    internal class ActivityHeaderInput : InputObjectGraphType<ActivityHeaderDto>
    {
        public ActivityHeaderInput()
        {
            Field(x => x.DisplayName, true);
            Field<ListGraphType<ActivityUserGroupPermissionsInput>>("UserGroupPermissions");
            Field<ListGraphType<ActivityResourceInput>>("CustomResources");
        }
    }
}
