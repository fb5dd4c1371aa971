/*
 * A mock as one string value plus rows of string cells.
 */
using System.Collections.Generic;

namespace AlraLio.Dtos.Activities.Rdb
{
    public class RdbCompareMockDto
    {
        public string Value { get; set; }

        public IEnumerable<IEnumerable<string>> View { get; set; }
    }
}
