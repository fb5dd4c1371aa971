/*
 * GraphQL input for a C# code activity. It adds a required Script field of CSharpScriptInput on
 * top of the fields inherited from CodeActivityInput.
 */
using GraphQL.Types;
using AlraLio.Dtos.Activities.CSharpCode;
using AlraLio.Host.Services.Activities.Code.Inputs;

namespace AlraLio.Host.Services.Activities.CSharpCode.Inputs
{
    internal class CSharpCodeActivityInput : CodeActivityInput<CSharpCodeActivityDto>
    {
        public CSharpCodeActivityInput()
        {
            this.Field<NonNullGraphType<CSharpScriptInput>>("Script");
        }
    }
}
