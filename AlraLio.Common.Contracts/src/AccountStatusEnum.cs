/*
 * Account states with the wire name AccountStatus, each with a display Description; the values are
 * single bits 1, 2, 4 and 8, so 0 names no state.
 */
using System.ComponentModel;
using System.Runtime.Serialization;

namespace AlraLio.Common.Contracts
{
    [DataContract(Name= "AccountStatus")]
    public enum AccountStatusEnum
    {
        [EnumMember]
        [Description("Usuário Inativo")]
        Inative = 1,
        [EnumMember]
        [Description("Usuário Ativo")]
        Active = 1 << 1,
        [EnumMember]
        [Description("Usuário Desabilitado")]
        Disabled = 1 << 2,
        [EnumMember]
        [Description("Usuário Bloqueado")]
        Blocked = 1 << 3
    }
}
