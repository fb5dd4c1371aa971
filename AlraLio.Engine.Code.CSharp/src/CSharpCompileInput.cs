/*
 * Holds the settings for Compile; the token defaults to None, so emitting cannot be cancelled
 * unless a token is set.
 */
using System.Threading;

namespace AlraLio.Engine.Code.CSharp
{
    public class CSharpCompileInput : ICSharpCodeCompileInput
    {
        public string AssemblyName { get; set; }
        public ICSharpCodeInput Code { get; set; }
        public bool Debug { get; set; }

        public CancellationToken CancellationToken { get; set; } = CancellationToken.None;
    }
}
