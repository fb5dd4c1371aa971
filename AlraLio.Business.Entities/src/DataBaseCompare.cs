/*
 * Database comparison activity: it runs Sql, skips FieldsToIgnore, and can be tied to a Mock
 * through IsMock.
 */
using AlraLio.Common.Contracts;

namespace AlraLio.Business.Entities
{
    public class DataBaseCompare : DataBaseActivity
    {
        public string Sql { get; set; }
        public string FieldsToIgnore { get; set; }
        public bool IsMock { get; set; }
        public virtual Mock Mock { get; set; }
    }
}
