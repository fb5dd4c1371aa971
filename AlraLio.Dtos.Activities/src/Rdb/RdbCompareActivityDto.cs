/*
 * Holds a query, a mock value and mock view, a context flag and fields to ignore; FieldsToIgnore
 * and MockView start null.
 */
using System.Collections.Generic;

namespace AlraLio.Dtos.Activities.Rdb
{
    public class RdbCompareActivityDto : RdbActivityDto
    {
        public string Query { get; set; }

        public string MockValue { get; set; }

        public IEnumerable<IEnumerable<string>> MockView { get; set; }

        public bool UseContext { get; set; }

        public ICollection<string> FieldsToIgnore { get; set; }
    }
}
