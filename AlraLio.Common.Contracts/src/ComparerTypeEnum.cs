/*
 * Distinguishes File (0) from Folder (1) for comparer settings in data contracts.
 */
using System.Runtime.Serialization;

namespace AlraLio.Common.Contracts
{
    [DataContractAttribute(Name = "ComparerTypeEnum")]
    public enum ComparerTypeEnum
    {
        [EnumMember]
        File,
        [EnumMember]
        Folder
    }
}
