/*
 * Outputs a test case step as its description and order, each read straight from the TestCaseStep
 * entity; TestCaseType uses it as the item type of its Steps list.
 */
using GraphQL.Types;

using AlraLio.Domain.Auth.Services;
using AlraLio.Domain.TestCases.Entities;
using AlraLio.Host.Services.Helpers;

namespace AlraLio.Host.Services.TestCases.Types
{
    internal class TestCaseStepType : ObjectGraphType<TestCaseStep>
    {
        public TestCaseStepType()
        {
            Field<StringGraphType>(nameof(TestCaseStep.Description))
                .Resolve(x => x.Source.Description);

            Field<IntGraphType>(nameof(TestCaseStep.Order))
                .Resolve(x => x.Source.Order);
        }
    }
}
