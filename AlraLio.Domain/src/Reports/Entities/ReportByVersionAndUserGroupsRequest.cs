/*
 * Defines a report request that selects projects by one version string and a set of user group
 * ids.
 */
using System.Collections.Generic;

namespace AlraLio.Domain.Reports.Entities
{
    public class ReportByVersionAndUserGroupsRequest : ReportRequest
    {
        public string Version { get; set; }
        public ICollection<long> UserGroupsIds { get; set; }
    }
}
