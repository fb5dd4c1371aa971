/*
 * One collection entry: an int index, an activity id and the activity object itself.
 */
using AlraLio.Dtos.Activities.Generics;

namespace AlraLio.Dtos.Activities.Grouping
{
    public class CollectionItemDto
    {
        public int Index { get; set; }

        public long ActivityId { get; set; }

        public ActivityDto Activity { get; set; }
    }
}
