/*
 * Builds a report request for a version and a set of user groups; the base constructor runs first,
 * so its four checks are registered before the two added here for user groups and version.
 */
using System.Collections.Generic;
using AlraLio.Core.Domain.Builders;
using AlraLio.Core.Domain.Validation;
using AlraLio.Domain.Reports.Entities;
using AlraLio.Domain.Reports.Validations;

namespace AlraLio.Domain.Reports.Builders
{
    public class ReportByVersionAndUserGroupsRequestBuilder : ReportRequestBuilder<ReportByVersionAndUserGroupsRequest>
    {
        public ReportByVersionAndUserGroupsRequestBuilder(IEntityBuilderServices<ReportByVersionAndUserGroupsRequest> services)
            : base(services)
        {
            Validations.AddType<ReportByVersionAndUserGroupsRequestMustHaveUserGroupsValidation>();
            Validations.AddType<ReportByVersionAndUserGroupsRequestMustHaveVersionValidation>();
        }

        public ReportByVersionAndUserGroupsRequestBuilder WithVersion(string version)
        {
            Instance.Version = version;
            return this;
        }

        public ReportByVersionAndUserGroupsRequestBuilder WithUserGroupsIds(IEnumerable<long> userGroupsIds)
        {
            // Ids are appended, never replacing earlier ones and without removing duplicates; a
            // null or empty input leaves UserGroupsIds as it was, which may still be null.
            if (!userGroupsIds.IsNullOrEmpty())
            {
                if (Instance.UserGroupsIds == null)
                {
                    Instance.UserGroupsIds = new List<long>();
                }

                foreach (var id in userGroupsIds)
                {
                    Instance.UserGroupsIds.Add(id);
                }
            }

            return this;
        }
    }
}
