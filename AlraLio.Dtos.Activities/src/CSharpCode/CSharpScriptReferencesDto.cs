/*
 * Wraps a collection of assembly references that stays null until assigned.
 */
using System.Collections.Generic;

namespace AlraLio.Dtos.Activities.CSharpCode
{
    public class CSharpScriptReferencesDto
    {
        public ICollection<AssemblyReferenceDto> Assemblies { get; set; }
    }
}
