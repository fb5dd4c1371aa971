/*
 * Holds the collection of assembly references a compilation should include.
 */
using System.Collections.Generic;

namespace AlraLio.Engine.Code.CSharp
{
    public class CSharpReferencesInput : ICSharpReferencesInput
    {
        public ICollection<IAssemblyReferenceInput> Assemblies { get; set; }
    }
}
