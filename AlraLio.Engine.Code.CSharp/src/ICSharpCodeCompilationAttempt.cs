/*
 * The contract for the outcome of a compile check: a success flag plus message texts.
 */
using System.Collections.Generic;

namespace AlraLio.Engine.Code.CSharp
{
    public interface ICSharpCodeCompilationAttempt
    {
        bool IsCompilationSuccessful { get; }

        IEnumerable<string> CompilationMessages { get; }
    }
}
