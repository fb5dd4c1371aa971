/*
 * Activity states with the wire name ActivityStatusEnum; Waiting is 0, so an unset value reads as
 * Waiting, followed by Removed 1, Executing 2 and Canceled 4.
 */
using System.ComponentModel;
using System.Runtime.Serialization;

namespace AlraLio.Common.Contracts
{
    [DataContract(Name = "ActivityStatusEnum")]
    public enum ActivityStatusEnum
    {
        [EnumMember]
        [Description("Aguardando")]
        Waiting = 0,

        [EnumMember]
        [Description("Removido")]
        Removed = 1,

        [EnumMember]
        [Description("Executando")]
        Executing = 1 << 1,

        [EnumMember]
        [Description("Cancelado")]
        Canceled = 1 << 2
    }
}
