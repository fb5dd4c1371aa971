using System;
using System.Collections.Generic;
using AlraLio.Common.Contracts.EnumContracts;

namespace AlraLio.Business.Entities
{
    /// <summary>
    /// Tracks one code coverage collection for an activity, including retries and manual status
    /// changes.
    /// </summary>
    public class CodeCoverageExecution
    {
        /// <summary>
        /// Id from the database
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Activity Id
        /// </summary>
        public virtual ActivityEntityBase ActivityEntityBase { get; set; }

        /// <summary>
        /// Current Retry Number
        /// </summary>
        public int TryTimes { get; set; }

        /// <summary>
        /// Max possible retrys
        /// </summary>
        public int MaxTries { get; set; }

        /// <summary>
        /// Times Code Coverage Execution tried to obtain a server to collect CC
        /// </summary>
        public int ExecutionRequests { get; set; }

        /// <summary>
        /// Id from the account who requested Code Coverage Collection
        /// </summary>
        public int RequestedCollectionAccountId { get; set; }

        /// <summary>
        /// Account who requested Code Coverage Collection
        /// </summary>
        public virtual Account RequestedCollectionAccount { get; set; }

        /// <summary>
        /// Id from the account who collected the Code Coverage
        /// </summary>
        public int? CollectedById { get; set; }

        /// <summary>
        /// Account who collected Code Coverage
        /// </summary>
        public virtual Account CollectedBy { get; set; }

        /// <summary>
        /// Indicates if Code Coverage was marked as Manual Collection
        /// </summary>
        public bool IsManualCollection { get; set; }

        /// <summary>
        /// Shows the current status of the collection
        /// </summary>
        public CodeCoverageExecutionStatus Status { get; set; }

        /// <summary>
        /// Shows the code coverage ExecutionId in the server
        /// </summary>
        public string ExecutionId { get; set; }

        /// <summary>
        /// Indicates the time when the test execution started
        /// </summary>
        public DateTime ExecutionStartedAt { get; set; }

        /// <summary>
        /// Shows the server name
        /// </summary>
        public string ExecutionServerName { get; set; }

        /// <summary>
        /// List of Status changes record
        /// </summary>
        public virtual ICollection<CodeCoverageManualStatusHistory> ManualStatusHistory { get; set; }
    }
}
