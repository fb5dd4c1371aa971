/*
 * Groups activity items in a collection that starts empty, so Items is non-null on creation.
 */
using System.Collections.Generic;
using AlraLio.Dtos.Activities.Generics;

namespace AlraLio.Dtos.Activities.Grouping
{
    public class CollectionActivityDto : ActivityDto
    {
        public ICollection<CollectionItemDto> Items { get; set; } = new List<CollectionItemDto>();
    }
}
