/*
 * GraphQL output type for a domain AssemblyReference. It exposes FullName and Path as nullable
 * fields, matching the AssemblyReferenceInput shape.
 */
using GraphQL.Types;
using AlraLio.Domain.Activities.CSharpCode.ValueObjects;

namespace AlraLio.Host.Services.Activities.CSharpCode.Types
{
    internal class AssemblyReferenceType : ObjectGraphType<AssemblyReference>
    {
        public AssemblyReferenceType()
        {
            this.Field(x => x.FullName, true);
            this.Field(x => x.Path, true);
        }
    }
}
