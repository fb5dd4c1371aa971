/*
 * Dashboard result made of per-group execution counts. The constructor rejects a null group list.
 * Each group carries its id, an optional parent id, a description and success, failure and
 * not-executed totals.
 */
using System;
using System.Collections.Generic;

namespace AlraLio.Domain.Dashboards.Services.Results
{
    public class QualityDashboard
    {
        public IEnumerable<QualityGroupResult> GroupsResult { get; set; }

        public QualityDashboard(IEnumerable<QualityGroupResult> groupsResult)
        {
            GroupsResult = groupsResult ?? throw new ArgumentNullException(nameof(groupsResult));
        }
    }

    public class QualityGroupResult
    {
        public long GroupId { get; set; }

        public long? ParentId { get; set; }

        public string GroupDescription { get; set; }

        public int Success { get; set; }

        public int Failed { get; set; }

        public int NotExecuted { get; set; }
    }
}
