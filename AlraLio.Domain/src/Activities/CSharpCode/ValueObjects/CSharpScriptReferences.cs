/*
 * Holds a script's assembly references. It exposes them to the compiler through
 * ICSharpReferencesInput as a list of interface items, and Clone copies them into a new list.
 */
using System.Collections.Generic;
using System.Linq;

using AlraLio.Abstractions.Patterns;
using AlraLio.Engine.Code.CSharp;

namespace AlraLio.Domain.Activities.CSharpCode.ValueObjects
{
    public class CSharpScriptReferences : ICSharpReferencesInput, ICloneable<CSharpScriptReferences>    
    {
        public ICollection<AssemblyReference> Assemblies { get; set; } = new List<AssemblyReference>();

        /// <summary>
        /// Each read builds a new list, so items added through the interface never reach
        /// Assemblies. A null Assemblies yields null.
        /// </summary>
        ICollection<IAssemblyReferenceInput> ICSharpReferencesInput.Assemblies => Assemblies?.Select(x => x as IAssemblyReferenceInput).ToList();
        public CSharpScriptReferences Clone()
        {
            return new CSharpScriptReferences
            {
                Assemblies = Assemblies?.Select(x => x.Clone()).ToList()
            };
        }
    }
}
