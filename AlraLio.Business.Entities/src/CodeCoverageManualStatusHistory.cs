using System;
using AlraLio.Common.Contracts.EnumContracts;

namespace AlraLio.Business.Entities
{
    /// <summary>
    /// One audit record of a manual status change on a code coverage execution, with justification
    /// and author.
    /// </summary>
    public class CodeCoverageManualStatusHistory
    {
        /// <summary>
        /// Id from the database
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Code Coverage Execution Id
        /// </summary>
        public int CodeCoverageExecutionId { get; set; }

        /// <summary>
        /// Code Coverage Execution from database
        /// </summary>
        public virtual CodeCoverageExecution CodeCoverageExecution { get; set; }

        /// <summary>
        /// Old Status
        /// </summary>
        public CodeCoverageExecutionStatus OldStatus { get; set; }

        /// <summary>
        /// New Status
        /// </summary>
        public CodeCoverageExecutionStatus NewStatus { get; set; }

        /// <summary>
        /// Justification for the status change
        /// </summary>
        public string Justification { get; set; }

        /// <summary>
        /// Id from the account who requested the change
        /// </summary>
        public int ChangeById { get; set; }

        /// <summary>
        /// Account who requested the change
        /// </summary>
        public virtual Account ChangedBy { get; set; }

        /// <summary>
        /// When the status change was requested
        /// </summary>
        public DateTime ChangedAt { get; set; }
    }
}
