/*
 * Pairs source text with an assembly reference collection; References starts null, not empty.
 */
using System.Collections.Generic;

namespace AlraLio.Dtos.Activities.CSharpCode
{
    public class CSharpCodeCompilationAttemptDto
    {
        public string Source { get; set; }

        public ICollection<AssemblyReferenceDto> References { get; set; }
    }
}
