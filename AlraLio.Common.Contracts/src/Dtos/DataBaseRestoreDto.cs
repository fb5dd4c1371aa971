/*
 * Database restore activity: a backup file and a FixedOrRandomEnum choice for the database name.
 */
using System.Runtime.Serialization;

namespace AlraLio.Common.Contracts.Dtos
{
    [DataContract]
    public class DataBaseRestoreDto : DataBaseActivityDto
    {
        #region Public Properties

        [DataMember(Order = 3)] public FixedOrRandomEnum DbNameType { get; set; }
        [DataMember(Order = 3)] public string BackupFile { get; set; }

        #endregion Public Properties
    }
}
