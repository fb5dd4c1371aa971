/*
 * Weekday values for data contracts: Domingo is 0, while Segunda through Sabado take 1, 2, 4, 8,
 * 16 and 32.
 */
using System.Runtime.Serialization;

namespace AlraLio.Common.Contracts
{
    [DataContractAttribute(Name = "AlraLioDaysOfWeek")]
    public enum AlraLioDaysOfWeek
    {
        [EnumMember]
        Domingo = 0,

        [EnumMember]
        Segunda = 1,

        [EnumMember]
        Terça = 2,

        [EnumMember]
        Quarta = 4,

        [EnumMember]
        Quinta = 8,

        [EnumMember]
        Sexta = 16,

        [EnumMember]
        Sabado = 32,
    }
}
