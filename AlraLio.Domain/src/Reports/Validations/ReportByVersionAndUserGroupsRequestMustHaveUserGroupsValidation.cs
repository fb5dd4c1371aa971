using System;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Core.Domain.Validation;
using AlraLio.Domain.Identity.Entities;
using AlraLio.Domain.Reports.Entities;

namespace AlraLio.Domain.Reports.Validations
{
    public class ReportByVersionAndUserGroupsRequestMustHaveUserGroupsValidation : Validation<ReportByVersionAndUserGroupsRequest>
    {
        private readonly IRepository<UserGroup> _userGroups;

        public ReportByVersionAndUserGroupsRequestMustHaveUserGroupsValidation(IRepository<UserGroup> userGroups)
        {
            _userGroups = userGroups ?? throw new ArgumentNullException(nameof(userGroups));
        }

        public override ValidationResult Validate(ReportByVersionAndUserGroupsRequest instance)
        {
            return new ValidationResult(
                new ValidationItem(
                    nameof(ReportByVersionAndUserGroupsRequest.UserGroupsIds),
                    UserGroupsMustExists(instance),
                    "É necessário ter grupos válidos"));
        }

        /// <summary>
        /// Fails when the id list is null or empty, or when any listed id has no matching user
        /// group.
        /// </summary>
        private bool UserGroupsMustExists(ReportByVersionAndUserGroupsRequest instance)
        {
            if (instance.UserGroupsIds.IsNullOrEmpty())
            {
                return false;
            }

            // Stops at the first missing group; for example, with ids [3, 7] where 7 doesn't
            // exist, it checks 3, then 7, and returns false.
            foreach (var id in instance.UserGroupsIds)
            {
                if (!_userGroups.Exists(id))
                {
                    return false;
                }                
            }

            return true;
        }
    }
}
