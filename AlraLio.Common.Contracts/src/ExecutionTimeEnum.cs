/*
 * Beginning (0) or End (1), as used by WinFormRecordActionDto.CSharpCodeExecutionTime.
 */
using System.Runtime.Serialization;

namespace AlraLio.Common.Contracts
{
    [DataContract(Name = "ExecutionTimeEnum")]
    public enum ExecutionTimeEnum
    {
        [EnumMember]
        Beginning,
        [EnumMember]
        End
    }
}
