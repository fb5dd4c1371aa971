/*
 * Lists the states of a code coverage run as data-contract enum members, serialized under the
 * contract name CodeCoverageExecutionStatusEnum.
 */
using System.Runtime.Serialization;

namespace AlraLio.Common.Contracts.EnumContracts
{
    /// <summary>
    /// Stato di esecuzione di Code Coverage
    /// </summary>
    [DataContract(Name = "CodeCoverageExecutionStatusEnum")]
    public enum CodeCoverageExecutionStatus
    {
        /// <summary>
        /// Values are distinct powers of two from 1, so no member equals zero, the default enum
        /// value.
        /// </summary>
        [EnumMember]
        Pending = 1,

        [EnumMember]
        Executing = 2,

        [EnumMember]
        ManualAnalysis = 4,

        [EnumMember]
        Success = 8,

        [EnumMember]
        Failed = 16,

        [EnumMember]
        WaitingUserRequest = 32
    }
}
