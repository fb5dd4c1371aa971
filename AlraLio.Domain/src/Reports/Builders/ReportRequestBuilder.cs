/*
 * Generic base builder for report requests, shared by specific request builders such as the
 * version-and-user-groups one. It registers the four checks every request needs, stamps CreatedAt,
 * collects recipients and permitted user groups, and moves Status through enqueued, processing and
 * done.
 */
using System.Collections.Generic;
using AlraLio.Abstractions.Extensions;
using AlraLio.Core.Domain.Builders;
using AlraLio.Core.Domain.Validation;
using AlraLio.Domain.Reports.Entities;
using AlraLio.Domain.Reports.ValueObjects;
using AlraLio.Domain.Reports.Validations;

namespace AlraLio.Domain.Reports.Builders
{
    public abstract class ReportRequestBuilder<T> : EntityBuilder<T> where T : ReportRequest, new()
    {
        public ReportRequestBuilder(IEntityBuilderServices<T> services)
            : base(services)
        {
            Validations.AddType<ReportRequestMustHaveSendToValidation<T>>();
            Validations.AddType<ReportRequestMustHaveRequestedByUserDisplayNameValidation<T>>();
            Validations.AddType<ReportRequestMustHaveAuthTokenValidation<T>>();
            Validations.AddType<ReportRequestMustHavePermissionedUserGroupsIdsValidation<T>>();

            Instance.CreatedAt = System.DateTime.UtcNow.ToBrazilianDateTime();
        }

        /// <summary>
        /// These methods return ReportRequestBuilder&lt;T&gt;, so in a chain the derived builder's
        /// own methods must be called before them or after a cast.
        /// </summary>
        public ReportRequestBuilder<T> WithRequestedByUserDisplayName(string requestedByUserDisplayName)
        {
            Instance.RequestedByUserDisplayName = requestedByUserDisplayName;

            return this;
        }

        public ReportRequestBuilder<T> WithAuthToken(string authToken)
        {
            Instance.AuthToken = authToken;

            return this;
        }

        public ReportRequestBuilder<T> WithSendTo(IEnumerable<string> emails)
        {
            // Addresses are appended to any existing list, without replacing it and without
            // removing duplicates; null or empty input changes nothing, so SendTo may remain null.
            if (!emails.IsNullOrEmpty())
            {
                if (Instance.SendTo == null)
                {
                    Instance.SendTo = new List<string>();
                }

                foreach (var email in emails)
                {
                    Instance.SendTo.Add(email);
                }
            }

            return this;
        }

        public ReportRequestBuilder<T> WithPermissionedUserGroupsIds(IEnumerable<long> userGroupsIds)
        {
            // Follows the same append rule as SendTo: ids accumulate across calls, and null or
            // empty input is ignored.
            if (!userGroupsIds.IsNullOrEmpty())
            {
                if (Instance.PermissionedUserGroupsIds == null)
                {
                    Instance.PermissionedUserGroupsIds = new List<long>();
                }

                foreach (var id in userGroupsIds)
                {
                    Instance.PermissionedUserGroupsIds.Add(id);
                }
            }

            return this;
        }

        public ReportRequestBuilder<T> MarkAsEnqueued()
        {
            Instance.Status = ReportRequestStatus.Enqueued;
            return this;
        }

        public ReportRequestBuilder<T> MarkAsProcessing()
        {
            Instance.Status = ReportRequestStatus.Processing;
            return this;
        }

        /// <summary>
        /// Only MarkAsDone stamps FinishedAt; the enqueued and processing methods leave it
        /// untouched, so a request re-marked as processing keeps any earlier finish time.
        /// </summary>
        public ReportRequestBuilder<T> MarkAsDone()
        {
            Instance.Status = ReportRequestStatus.Done;
            Instance.FinishedAt = System.DateTime.UtcNow.ToBrazilianDateTime();
            return this;
        }
    }
}
