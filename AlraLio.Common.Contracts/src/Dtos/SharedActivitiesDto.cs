/*
 * Shares an activity with another account, with a permission level.
 */
using System.Runtime.Serialization;

namespace AlraLio.Common.Contracts.Dtos
{
    [DataContract]
    public class SharedActivitiesDto
    {
        [DataMember(Order = 3)]
        public int AccountId { get; set; }

        [DataMember(Order = 3)]
        public ActivityEntityBaseDto ActivityEntityBase { get; set; }

        [DataMember(Order = 3)]
        public int Id { get; set; }

        [DataMember(Order = 3)]
        public PermissionSharedActivityEnum Permission { get; set; }
    }
}
