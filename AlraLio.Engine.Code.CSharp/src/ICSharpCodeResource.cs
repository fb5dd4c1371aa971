/*
 * The contract for a compiled result: the loaded assembly plus paths to its source, binary and
 * symbols.
 */
using System.Reflection;

namespace AlraLio.Engine.Code.CSharp
{
    public interface ICSharpCodeResource
    {
        Assembly Assembly { get; }
        string PathToSource { get; }
        string PathToAssembly { get; }
        string PathToSymbols { get; }
    }
}
