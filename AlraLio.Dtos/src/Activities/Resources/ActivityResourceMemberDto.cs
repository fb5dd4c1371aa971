/*
 * Holds the signature text and description of a resource member.
 */
namespace AlraLio.Dtos.Activities.Resources
{
    public class ActivityResourceMemberDto
    {
        public string Signature { get; set; }
        public string Description { get; set; }
    }
}
