/*
 * Mock value linked back to its DataBaseCompare through DataBaseCompareId.
 */
using AlraLio.Common.Contracts;

namespace AlraLio.Business.Entities
{
    public class Mock
    {
        public string MockValue { get; set; }
        public int DataBaseCompareId { get; set; }
        public DataBaseCompare DataBaseCompare { get; set; }
    }
}
