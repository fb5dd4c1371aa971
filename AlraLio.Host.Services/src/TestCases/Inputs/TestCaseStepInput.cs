/*
 * Maps one step's description and order from GraphQL input onto a TestCaseStepDto, inferring each
 * field's type from the property.
 */
using GraphQL.Types;
using AlraLio.Dtos.TestCases;

namespace AlraLio.Host.Services.TestCases.Inputs
{
    public class TestCaseStepInput : InputObjectGraphType<TestCaseStepDto>
    {
        public TestCaseStepInput()
        {
            Field<string>(x => x.Description);
            Field<int>(x => x.Order);
        }
    }
}
