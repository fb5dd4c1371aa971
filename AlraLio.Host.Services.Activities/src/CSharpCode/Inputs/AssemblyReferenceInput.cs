/*
 * GraphQL input shape for one assembly reference. FullName and Path are both declared nullable, so
 * either may be omitted.
 */
using GraphQL.Types;
using AlraLio.Dtos.Activities.CSharpCode;

namespace AlraLio.Host.Services.Activities.CSharpCode.Inputs
{
    internal class AssemblyReferenceInput : InputObjectGraphType<AssemblyReferenceDto>
    {
        public AssemblyReferenceInput()
        {
            this.Field(x => x.FullName, true);
            this.Field(x => x.Path, true);
        }
    }
}
