/*
 * GraphQL output type for script references. The Assemblies field returns the domain list directly
 * and renders each item through AssemblyReferenceType.
 */
using GraphQL.Types;
using AlraLio.Domain.Activities.CSharpCode.ValueObjects;

namespace AlraLio.Host.Services.Activities.CSharpCode.Types
{
    public class CSharpScriptReferencesType : ObjectGraphType<CSharpScriptReferences>
    {
        public CSharpScriptReferencesType()
        {
            Field<ListGraphType<AssemblyReferenceType>>()
                .Name(nameof(CSharpScriptReferences.Assemblies))
                .Resolve(x => x.Source.Assemblies);
        }
    }
}
