/*
 * A read-only contract exposing the assembly references for a compilation.
 */
using System.Collections.Generic;

namespace AlraLio.Engine.Code.CSharp
{
    public interface ICSharpReferencesInput
    {
        ICollection<IAssemblyReferenceInput> Assemblies { get; }
    }
}
