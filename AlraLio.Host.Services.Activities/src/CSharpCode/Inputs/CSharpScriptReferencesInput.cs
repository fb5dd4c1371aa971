/*
 * GraphQL input for script references. It has a single nullable list, Assemblies, whose items are
 * AssemblyReferenceInput and are mapped to domain references by the mutation.
 */
using GraphQL.Types;
using AlraLio.Dtos.Activities.CSharpCode;

namespace AlraLio.Host.Services.Activities.CSharpCode.Inputs
{
    internal class CSharpScriptReferencesInput : InputObjectGraphType<CSharpScriptReferencesDto>
    {
        public CSharpScriptReferencesInput()
        {
            this.Field<ListGraphType<AssemblyReferenceInput>>("Assemblies");
        }
    }
}
