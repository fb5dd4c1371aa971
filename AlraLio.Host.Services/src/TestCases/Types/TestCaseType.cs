/*
 * Describes a TestCase for GraphQL output. Scalar fields are read directly from the entity, while
 * steps, user-group permissions and the activity header are fetched per test case through
 * ITestCaseDataLoader. The currentUser field hands the same TestCase to TestCaseUserMetaType,
 * which works out the caller's rights on it.
 */
using GraphQL;
using GraphQL.Types;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using AlraLio.Domain.Activities.Entities;
using AlraLio.Domain.TestCases.Entities;
using AlraLio.Domain.TestCases.ValueObjects;
using AlraLio.Host.Services.Activities.Headers.Types;
using AlraLio.Host.Services.TestCases.DataLoader;

namespace AlraLio.Host.Services.TestCases.Types
{
    internal class TestCaseType : ObjectGraphType<TestCase>
    {
        /// <summary>
        /// Used by the three async resolvers; assigned only by the public constructor.
        /// </summary>
        private readonly ITestCaseDataLoader _loader;

        /// <summary>
        /// Chains to the private constructor, so fields are registered first; the resolver methods
        /// read _loader only when a query executes.
        /// </summary>
        public TestCaseType(ITestCaseDataLoader loader) : this()
        {
            _loader = loader ?? throw new ArgumentNullException(nameof(loader));
        }

        private TestCaseType() : base()
        {
            Field<IdGraphType>(nameof(TestCase.Id))
                .Resolve(x => x.Source.Id);
            Field<IdGraphType>(nameof(TestCase.ActivityHeaderId))
                .Resolve(x => x.Source.ActivityHeaderId);
            Field<StringGraphType>(nameof(TestCase.Name))
                .Resolve(x => x.Source.Name);
            Field<StringGraphType>(nameof(TestCase.Description))
                .Resolve(x => x.Source.Description);
            // Output uses the domain Criticality enum, while TestCaseInput takes CriticalityDto.
            Field<EnumerationGraphType<Criticality>>(nameof(TestCase.Criticality))
                .Resolve(x => x.Source.Criticality);
            Field<StringGraphType>(nameof(TestCase.PreConditions))
                .Resolve(x => x.Source.PreConditions);
            Field<StringGraphType>(nameof(TestCase.Result))
                .Resolve(x => x.Source.Result);

            Field<ListGraphType<TestCaseUserGroupPermissionsType>, IEnumerable<Domain.TestCases.Entities.TestCaseUserGroupPermissions>>(nameof(TestCase.UserGroupPermissions))
                .ResolveAsync(GetUserGroupPermissionsAsync);

            Field<ListGraphType<TestCaseStepType>, IEnumerable<TestCaseStep>>(nameof(TestCase.Steps))
                .ResolveAsync(GetStepsAsync);

            // Resolves to the test case itself rather than to user data, so the nested type gets
            // the test case id it needs for its access checks.
            Field<TestCaseUserMetaType, TestCase>("currentUser")
                .Resolve(context => context.Source);
            Field<ActivityHeaderType, ActivityHeader>(nameof(TestCase.ActivityHeader))
                .ResolveAsync(GetActivityHeaderAsync);
        }

        private Task<ActivityHeader> GetActivityHeaderAsync(GraphQL.IResolveFieldContext<TestCase> arg)
        {
            return _loader.LoadTestCaseActivityHeaderAsync(arg.Source);
        }

        private Task<IEnumerable<TestCaseStep>> GetStepsAsync(GraphQL.IResolveFieldContext<TestCase> arg)
        {
            return _loader.LoadTestCaseStepsAsync(arg.Source);
        }

        private Task<IEnumerable<Domain.TestCases.Entities.TestCaseUserGroupPermissions>> GetUserGroupPermissionsAsync(IResolveFieldContext<TestCase> arg)
        {
            return _loader.LoadTestCaseUserGroupPermissionsAsync(arg.Source);
        }
    }
}
