using GraphQL.Types;
using AlraLio.Domain.Activities.ValueObjects;

namespace AlraLio.Host.Services.Activities.Resources.Types
{
    /// <summary>
    /// Exposes a resource member's signature, declared non-nullable, and its optional description.
    /// </summary>
    internal class ActivityResourceMemberType : ObjectGraphType<ActivityResourceMember>
    {
        public ActivityResourceMemberType()
        {
            Field(x => x.Signature);
            Field(x => x.Description, nullable: true);
        }
    }
}
