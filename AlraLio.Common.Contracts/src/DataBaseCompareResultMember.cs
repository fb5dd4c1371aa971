/*
 * Adds a DataTable payload to SpecificResultMember for database comparison results.
 */
using System.Data;
using System.Runtime.Serialization;

namespace AlraLio.Common.Contracts
{
    [DataContract]
    public class DataBaseCompareResultMember : SpecificResultMember
    {
        [DataMember(Order = 3)]
        public DataTable DataTable { get; set; }
    }
}
