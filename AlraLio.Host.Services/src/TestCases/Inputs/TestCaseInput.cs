/*
 * Defines the GraphQL input object that binds a submitted test case into a TestCaseDto, nesting
 * the step and user-group permission input types for its two list fields.
 */
using GraphQL.Types;
using AlraLio.Dtos.TestCases;

namespace AlraLio.Host.Services.TestCases.Inputs
{
    public class TestCaseInput : InputObjectGraphType<TestCaseDto>
    {
        public TestCaseInput()
        {
            Field<NonNullGraphType<StringGraphType>>(nameof(TestCaseDto.Name));
            Field<NonNullGraphType<StringGraphType>>(nameof(TestCaseDto.Description));
            Field<NonNullGraphType<EnumerationGraphType<CriticalityDto>>>(nameof(TestCaseDto.Criticality));
            Field<NonNullGraphType<StringGraphType>>(nameof(TestCaseDto.PreConditions));
            Field<NonNullGraphType<StringGraphType>>(nameof(TestCaseDto.Result));
            // ActivityHeaderId and UserGroupPermissions are the only nullable fields, so a test
            // case can be sent without a header or a permission list.
            Field<IdGraphType>(nameof(TestCaseDto.ActivityHeaderId));
            // The Steps list itself is required, but its items are not declared non-null.
            Field<NonNullGraphType<ListGraphType<TestCaseStepInput>>>(nameof(TestCaseDto.Steps));
            Field<ListGraphType<TestCaseUserGroupPermissionsInput>>(nameof(TestCaseDto.UserGroupPermissions));
        }
    }
}
