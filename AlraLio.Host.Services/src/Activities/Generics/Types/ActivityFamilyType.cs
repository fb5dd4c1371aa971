/*
 * Exposes the Name and Label of an activity type attribute as a GraphQL object.
 */
using GraphQL.Types;
using AlraLio.Engine.Activities.Meta;

namespace AlraLio.Host.Services.Activities.Generics.Types
{
    internal class ActivityFamilyType : ObjectGraphType<ActivityTypeAttribute>
    {
        public ActivityFamilyType()
        {
            Field<string>(x => x.Name);
            Field<string>(x => x.Label);
        }
    }
}
