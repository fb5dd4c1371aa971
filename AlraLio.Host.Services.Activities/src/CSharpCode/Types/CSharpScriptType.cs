/*
 * GraphQL output type for a C# script. It exposes Source from the expression and resolves
 * References straight from the source object through CSharpScriptReferencesType.
 */
using GraphQL.Types;
using AlraLio.Domain.Activities.CSharpCode.ValueObjects;

namespace AlraLio.Host.Services.Activities.CSharpCode.Types
{
    internal class CSharpScriptType : ObjectGraphType<CSharpScript>
    {
        public CSharpScriptType()
        {
            this.Field(x => x.Source);
            Field<CSharpScriptReferencesType>()
                .Name(nameof(CSharpScript.References))
                .Resolve(x => x.Source.References);
        }
    }
}
