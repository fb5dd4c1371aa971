/*
 * Describes the GraphQL input object that carries one assembly reference, its full name and path,
 * into compile requests.
 */
using GraphQL.Types;
using AlraLio.Dtos.Activities.CSharpCode;

namespace AlraLio.Agent.Services.Activities.CSharpCode.Inputs
{
    internal class AssemblyReferenceInput : InputObjectGraphType<AssemblyReferenceDto>
    {
        public AssemblyReferenceInput()
        {
            Field(x => x.FullName);
            Field(x => x.Path);
        }
    }
}
