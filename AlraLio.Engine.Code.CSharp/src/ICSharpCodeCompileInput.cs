/*
 * A read-only contract for the inputs to Compile: assembly name, code, debug switch and
 * cancellation.
 */
using System.Threading;

namespace AlraLio.Engine.Code.CSharp
{
    public interface ICSharpCodeCompileInput
    {
        string AssemblyName { get; }

        ICSharpCodeInput Code { get;}

        bool Debug { get; }

        CancellationToken CancellationToken { get; }
    }
}
