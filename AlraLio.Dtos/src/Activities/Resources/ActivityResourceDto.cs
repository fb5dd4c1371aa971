/*
 * Transfer shape of an activity resource: its names, description and member list, on top of
 * EntityDto.
 */
using System.Collections.Generic;
using AlraLio.Dtos.Generics;

namespace AlraLio.Dtos.Activities.Resources
{
    public class ActivityResourceDto : EntityDto
    {
        public string Name { get; set; }
        public string DisplayName { get; set; }
        public string Description { get; set; }
        public ICollection<ActivityResourceMemberDto> Members { get; set; }
    }
}
