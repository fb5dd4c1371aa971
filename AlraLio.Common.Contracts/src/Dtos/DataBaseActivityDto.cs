/*
 * Intermediate contract for database activities that adds server, database, credential and domain
 * fields. It repeats its database subclasses as known types so members typed as
 * DataBaseActivityDto can carry them.
 */
using System.Runtime.Serialization;

namespace AlraLio.Common.Contracts.Dtos
{
    [DataContract]
    [KnownType(typeof(DataBaseRestoreDto))]
    [KnownType(typeof(ScriptSqlDto))]
    [KnownType(typeof(DataBaseCompareDto))]
    [KnownType(typeof(AliasDto))]
    public class DataBaseActivityDto : ActivityEntityBaseDto
    {
        #region Public Properties

        /// <summary>
        /// DbType holds the database kind, and the strings that follow are the connection details,
        /// used as given.
        /// </summary>
        [DataMember(Order = 3)] public DbTypeEnum DbType { get; set; }
        [DataMember(Order = 3)] public string ServerName { get; set; }
        [DataMember(Order = 3)] public string DbName { get; set; }
        [DataMember(Order = 3)] public string DbUser { get; set; }
        [DataMember(Order = 3)] public string DbPassword { get; set; }
        [DataMember(Order = 3)] public string ServerDomain { get; set; }

        #endregion Public Properties
    }
}
