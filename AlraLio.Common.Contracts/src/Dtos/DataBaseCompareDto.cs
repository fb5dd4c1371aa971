/*
 * Database compare activity holding SQL, fields to ignore and an optional mock. MockDto carries
 * the mock value, the owning compare id and a DataTable that is serialized with the rest of the
 * contract.
 */
using System.Runtime.Serialization;

namespace AlraLio.Common.Contracts.Dtos
{
    [DataContract]
    public class DataBaseCompareDto : DataBaseActivityDto
    {
        #region Public Properties

        [DataMember(Order = 3)] public string Sql { get; set; }
        [DataMember(Order = 3)] public string FieldsToIgnore { get; set; }
        [DataMember(Order = 3)] public bool IsMock { get; set; }

        [DataMember(Order = 3)] public MockDto Mock { get; set; }

        #endregion Public Properties
    }

    [DataContract]
    public class MockDto
    {
        [DataMember(Order = 3)] public string MockValue { get; set; }
        [DataMember(Order = 3)] public int DataBaseCompareId { get; set; }
        [DataMember(Order = 3)] public System.Data.DataTable Table { get; set; }
    }
}
