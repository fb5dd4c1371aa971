/*
 * Fixed (0) or Random (1), as used by the WinFormRecordDto timer settings.
 */
using System;
using System.Runtime.Serialization;

namespace AlraLio.Common.Contracts
{
    [DataContract(Name = "FixedOrRandom")]
    public enum FixedOrRandomEnum
    {
        [EnumMember]
        Fixed,
        [EnumMember]
        Random
    }
}
