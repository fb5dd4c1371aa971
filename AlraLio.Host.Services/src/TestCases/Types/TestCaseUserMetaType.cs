/*
 * Reports whether the current user can delete, manage permissions on, or modify one test case,
 * each boolean coming from an async access-control call with that user and the test case id.
 */
using GraphQL.Types;
using System;
using AlraLio.Core.Domain.Entities;
using AlraLio.Domain.Identity.Services;
using AlraLio.Domain.TestCases.Entities;

namespace AlraLio.Host.Services.TestCases.Types
{
    internal class TestCaseUserMetaType : ObjectGraphType<TestCase>
    {
        private readonly IEntityAccessControl<TestCase> _accessControl;
        /// <summary>
        /// Lazy defers resolving the user context until a field is first resolved, rather than when
        /// this type is built.
        /// </summary>
        private readonly Lazy<IUserContext> _userContext;

        /// <summary>
        /// The private constructor registers the fields before these dependencies are assigned; the
        /// lambdas read them only at execution time.
        /// </summary>
        public TestCaseUserMetaType(IEntityAccessControl<TestCase> accessControl, Lazy<IUserContext> userContext) : this()
        {
            _accessControl = accessControl ?? throw new ArgumentNullException(nameof(accessControl));
            _userContext = userContext ?? throw new ArgumentNullException(nameof(userContext));
        }

        private TestCaseUserMetaType()
        {
            Field<BooleanGraphType, bool>("canDelete")
                .ResolveAsync(context => _accessControl.UserCanDeleteAsync(_userContext.Value.CurrentUser, context.Source.Id));

            Field<BooleanGraphType, bool>("canManagePermissions")
                .ResolveAsync(context => _accessControl.UserCanManagePermissionsAsync(_userContext.Value.CurrentUser, context.Source.Id));

            Field<BooleanGraphType, bool>("canModify")
                .ResolveAsync(context => _accessControl.UserCanModifyAsync(_userContext.Value.CurrentUser, context.Source.Id));
        }
    }
}
