/*
 * Creates and edits TestCase entities through a fluent API. Each setter writes to the Instance
 * held by the EntityBuilder base and returns the builder for chaining. Step and permission edits
 * first ask the repository to load the matching collection, and fall back to a new list when
 * nothing was loaded. New steps and permission rows take their ids from the identity generator in
 * the builder services.
 */
using System;
using System.Linq;

using AlraLio.Core.Domain.Builders;
using AlraLio.Domain.Activities.Entities;
using AlraLio.Domain.TestCases.Entities;
using AlraLio.Domain.TestCases.ValueObjects;
using AlraLio.Domain.TestCases.Validations;
using AlraLio.Domain.TestCases.Repositories;

namespace AlraLio.Domain.TestCases.Builders
{
    public class TestCaseBuilder : EntityBuilder<TestCase>
    {
        public TestCaseBuilder(IEntityBuilderServices<TestCase> services) : base(services)
        {
            // Six validations are created here as instances, while the activity-header validation
            // is registered by type.
            Validations.AddInstance(new TestCaseNameValidation());
            Validations.AddInstance(new TestCaseDescriptionValidation());
            Validations.AddInstance(new TestCasePreConditionsValidation());
            Validations.AddInstance(new TestCaseResultValidation());
            Validations.AddInstance(new TestCaseStepsValidation());
            Validations.AddInstance(new TestCaseUserGroupPermissionsValidation());
            Validations.AddType<TestCaseActivityHeaderValidation>();
        }

        public TestCaseBuilder SetName(string name)
        {
            Instance.Name = name;

            return this;
        }

        public TestCaseBuilder SetDescription(string description)
        {
            Instance.Description = description;

            return this;
        }

        public TestCaseBuilder SetActivityHeaderId(long? id)
        {
            Instance.ActivityHeaderId = id;

            return this;
        }

        /// <summary>
        /// Keeps the navigation and the foreign key in step; header must not be null, because its
        /// Id is read to set ActivityHeaderId.
        /// </summary>
        public TestCaseBuilder SetActivityHeader(ActivityHeader header)
        {
            Instance.ActivityHeader = header;

            return SetActivityHeaderId(header.Id);
        }

        /// <summary>
        /// Clears both the navigation and the foreign key, so no stale id remains after the header
        /// is dropped.
        /// </summary>
        public TestCaseBuilder RemoveActivityHeader()
        {
            Instance.ActivityHeader = null;

            return SetActivityHeaderId(null);
        }

        public TestCaseBuilder SetPreConditions(string preConditions)
        {
            Instance.PreConditions = preConditions;

            return this;
        }

        public TestCaseBuilder SetResult(string results)
        {
            Instance.Result = results;

            return this;
        }

        public TestCaseBuilder SetCriticality(Criticality criticality)
        {
            Instance.Criticality = criticality;

            return this;
        }

        /// <summary>
        /// Loading first lets Order count the steps already stored; with two existing steps, the
        /// new one gets Order 2, so call order gives 0, 1, 2 and so on.
        /// </summary>
        public TestCaseBuilder AddStep(string description)
        {
            EnsureStepsAreLoaded();

            var step = new TestCaseStep
            {
                TestCase = Instance,
                TestCaseId = Instance.Id,
                Id = _services.IdentityGen.Next(),
                Order = Instance.Steps.Count,
                Description = description
            };
            Instance.Steps.Add(step);

            return this;
        }

        /// <summary>
        /// The clear acts on the loaded collection rather than on an unloaded or null one.
        /// </summary>
        public TestCaseBuilder ClearSteps()
        {
            EnsureStepsAreLoaded();

            Instance.Steps.Clear();

            return this;
        }

        /// <summary>
        /// Looks the row up by user group id and creates one only when none exists, so repeated
        /// calls for one group reuse a single row; the setter runs in both cases.
        /// </summary>
        public TestCaseBuilder AddOrUpdateUserGroupPermissions(
            long userGroupId,
            Action<TestCaseUserGroupPermissions> setter)
        {
            EnsureUserGroupPermissionsIsLoaded();

            var permission = Instance.UserGroupPermissions
                .FirstOrDefault(x => x.UserGroupId == userGroupId);

            if (permission == null)
            {
                permission = new TestCaseUserGroupPermissions(_services.IdentityGen.Next())
                {
                    TestCase = Instance,
                    TestCaseId = Instance.Id,
                    UserGroupId = userGroupId
                };

                Instance.UserGroupPermissions.Add(permission);
            }

            setter(permission);

            return this;
        }

        /// <summary>
        /// An absent user group is ignored, so removing twice is harmless.
        /// </summary>
        public TestCaseBuilder RemoveUserGroupPermissions(long userGroupId)
        {
            EnsureUserGroupPermissionsIsLoaded();

            var permission = Instance.UserGroupPermissions
                .FirstOrDefault(x => x.UserGroupId == userGroupId);

            if (permission != null)
            {
                Instance.UserGroupPermissions.Remove(permission);
            }

            return this;
        }

        /// <summary>
        /// Adds or updates the group's row and applies AsOwner to it.
        /// </summary>
        public TestCaseBuilder AddOwnerUserGroupPermissions(long userGroupId) =>
            AddOrUpdateUserGroupPermissions(userGroupId, permission => permission.AsOwner());

        public TestCaseBuilder ClearUserGroupPermissions()
        {
            EnsureUserGroupPermissionsIsLoaded();

            Instance.UserGroupPermissions.Clear();

            return this;
        }

        /// <summary>
        /// LoadSteps returns early for an instance the repository is not tracking, so Steps can
        /// still be null here; in that case an empty list is put in its place.
        /// </summary>
        private void EnsureStepsAreLoaded()
        {
            _services.Repository.LoadSteps(Instance);

            if (Instance.Steps == null)
            {
                Instance.Steps = new System.Collections.Generic.List<TestCaseStep>();
            }
        }

        /// <summary>
        /// Works like EnsureStepsAreLoaded, but for the permission rows.
        /// </summary>
        private void EnsureUserGroupPermissionsIsLoaded()
        {
            _services.Repository.LoadUserGroupPermissions(Instance);

            if (Instance.UserGroupPermissions == null)
            {
                Instance.UserGroupPermissions = new System.Collections.Generic.List<TestCaseUserGroupPermissions>();
            }
        }
    }
}
