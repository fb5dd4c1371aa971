/*
 * Records how one run of a report request went: its status, an error text, when it was created and
 * finished, and which user groups may see it. ReportLog refers back to its ReportRequest by id.
 * Each ReportLogUserGroupPermissions row points to its log through ReportLogId.
 */
using System;
using System.Collections.Generic;
using AlraLio.Core.Domain.Entities;
using AlraLio.Domain.Identity.Contracts;
using AlraLio.Domain.Identity.Entities;
using AlraLio.Domain.Reports.Contracts;
using AlraLio.Domain.Reports.ValueObjects;

namespace AlraLio.Domain.Reports.Entities
{
    public class ReportLog : Entity, IHasUserGroupPermissions<ReportLogUserGroupPermissions>, IReportRequestRelated
    {
        public ReportLogStatus Status { get; set; }
        public string ErrorMessage { get; set; }
        public long ReportRequestId { get; set; }
        public ReportRequest ReportRequest { get; set; }
        public ICollection<ReportLogUserGroupPermissions> UserGroupPermissions { get; set; }
        public DateTime CreatedAt { get; set; }
        public DateTime FinishedAt { get; set; }
    }

    public class ReportLogUserGroupPermissions : EntityUserGroupPermissions, IReportLogRelated
    {
        public long ReportLogId { get; set; }
        public virtual ReportLog ReportLog { get; set; }

        public ReportLogUserGroupPermissions()
        {
        }

        /// <summary>
        /// This constructor is internal, so only this assembly can create a permission with a
        /// preset id.
        /// </summary>
        internal ReportLogUserGroupPermissions(long id) : base(id)
        {
        }

        /// <summary>
        /// The entity that the permission applies to is the owning report log, identified by its
        /// id.
        /// </summary>
        public override long EntityId => ReportLogId;
    }
}
