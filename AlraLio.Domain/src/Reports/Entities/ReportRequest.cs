/*
 * Defines the abstract base of all report requests: who asked, the auth token that is passed to
 * the generator, the mail recipients, the user groups to grant access, and an optional link to the
 * ReportLog of its run.
 */
using System;
using System.Collections.Generic;
using AlraLio.Core.Domain.Entities;
using AlraLio.Domain.Reports.Contracts;
using AlraLio.Domain.Reports.ValueObjects;

namespace AlraLio.Domain.Reports.Entities
{
    public abstract class ReportRequest : Entity, IMayHaveReportLogRelated
    {
        /// <summary>
        /// Sets the upper bound for RequestedByUserDisplayName; nothing in this class enforces it.
        /// </summary>
        public const int MAX_REQUESTED_BY_USER_DISPLAY_NAME_LENGTH = 256;
        
        public string RequestedByUserDisplayName { get; set; }
        public string AuthToken { get; set; }
        public ReportRequestStatus Status { get; set; }
        public long? ReportLogId { get; set; }
        public ReportLog ReportLog { get; set; }
        /// <summary>
        /// Lists the addresses that receive either the finished report or the failure notice.
        /// </summary>
        public ICollection<string> SendTo { get; set; }
        public ICollection<long> PermissionedUserGroupsIds { get; set; }
        public DateTime CreatedAt { get; set; }
        public DateTime FinishedAt { get; set; }
    }
}
