/*
 * Outcome of a C# compilation: a success flag plus the compiler's messages as text.
 */
using System.Collections.Generic;

namespace AlraLio.Dtos.AgentProxy.Outputs
{
    public class CSharpCompileResponseDto
    {
        public bool IsCompilationSuccessful { get; set; }

        public IEnumerable<string> CompilationMessages { get; set; }
    }
}
