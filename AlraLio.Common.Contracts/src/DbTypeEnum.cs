/*
 * Database engine choice, SqlServer (0) or Oracle (1), serialized as DbType.
 */
using System.Runtime.Serialization;

namespace AlraLio.Common.Contracts
{
    [DataContract(Name = "DbType")]
    public enum DbTypeEnum
    {
        [EnumMember]
        SqlServer,

        [EnumMember]
        Oracle
    }
}
