/*
 * Holds lists of display names, types, tag ids and ids to match, plus ids to exclude, each as a
 * settable property.
 */
using System.Collections.Generic;

namespace AlraLio.Domain.Activities.Grouping.ValueObjects
{
    public class FilterParameters
    {
        public ICollection<string> DisplayNameIn { get; set; }
        public ICollection<string> TypeIn { get; set; }
        public ICollection<long> TagIdIn { get; set; }
        public ICollection<long> IdIn { get; set; }
        public ICollection<long> IdNotIn { get; set; }
    }
}
