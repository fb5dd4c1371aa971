/*
 * Lists the possible outcomes of actions run on Windows forms as data-contract enum members,
 * serialized under the contract name WinFormActionResult.
 */
using System.Runtime.Serialization;

namespace AlraLio.Common.Contracts
{
    /// <summary>
    /// Enum che definisce i possibili esiti delle azioni su form Windows
    /// </summary>
    [DataContract(Name = "WinFormActionResult")]
    public enum WinFormActionResultEnum
    {
        /// <summary>
        /// Zero is ActionNotFound, so a default-initialized value reads as this outcome and not as
        /// a success.
        /// </summary>
        [EnumMember] ActionNotFound = 0,
        [EnumMember] ErrorActionTimeout = 1,
        [EnumMember] ErrorControlNotFound = 2,
        [EnumMember] ErrorCSharpCondition = 3,
        [EnumMember] ErrorSetText = 4,
        [EnumMember] ErrorCloseForm = 5,
        [EnumMember] ErrorNotImplemented = 6,
        [EnumMember] ErrorLeftClick = 7,
        [EnumMember] ErrorDoubleLeftClick = 8,
        [EnumMember] ErrorRefresh = 9,
        [EnumMember] ErrorChangeCurrentForm = 10,
        [EnumMember] ErrorSetMessageBox = 11,
        [EnumMember] ErrorFormNotFound = 12,
        [EnumMember] ErrorDialogNotFound = 13,

        /// <summary>
        /// Success outcomes start at 14, right after the last error in this first block.
        /// </summary>
        [EnumMember] SuccessCSharpCondition = 14,
        [EnumMember] SuccessSetMessageBox = 15,
        [EnumMember] SuccessLeftClick = 16,
        [EnumMember] SuccessDoubleLeftClick = 17,
        [EnumMember] SuccessCloseForm = 18,
        [EnumMember] SuccessInit = 19,
        [EnumMember] SuccessSetText = 20,
        [EnumMember] SuccessRefresh = 21,
        [EnumMember] SuccessGetAllForms = 22,
        [EnumMember] SuccessChangeCurrentForm = 23,

        /// <summary>
        /// These later members break the error-then-success grouping: 24 and 25 are errors and 26
        /// is a success, so an outcome must be classified by member, not by numeric range.
        /// </summary>
        [EnumMember] ErrorCancellationRequest = 24,
        [EnumMember] ErrorOpenRMSAction = 25,
        [EnumMember] SuccessOpenRMSAction = 26,
    }
}
