/*
 * Choice between Context (0) and Specific (1), serialized as ExecutionContextEnum.
 */
using System.Runtime.Serialization;

namespace AlraLio.Common.Contracts
{
    [DataContract(Name = "ExecutionContextEnum")]
    public enum ExecutionContextEnum
    {
        [EnumMember]
        Context,
        [EnumMember]
        Specific
    }
}
