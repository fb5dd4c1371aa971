/*
 * Points at the files of a compiled assembly and loads the assembly lazily. The constructor
 * rejects null paths. The first read of Assembly loads the DLL and PDB bytes, and the result is
 * cached so later reads return the same instance.
 */
using System;
using System.Reflection;

namespace AlraLio.Engine.Code.CSharp.Internal
{
    public class CSharpCodeResource : ICSharpCodeResource
    {
        Assembly _assembly;
        public Assembly Assembly { get => _assembly ?? LoadAssembly(); }
        public string PathToSource { get; private set; }
        public string PathToAssembly { get; private set; }
        public string PathToSymbols { get; private set; }

        public CSharpCodeResource(string pathToSource, string pathToAssembly, string pathToSymbols)
        {
            PathToSource = pathToSource ?? throw new ArgumentNullException(nameof(pathToSource));
            PathToAssembly = pathToAssembly ?? throw new ArgumentNullException(nameof(pathToAssembly));
            PathToSymbols = pathToSymbols ?? throw new ArgumentNullException(nameof(pathToSymbols));
        }

        Assembly LoadAssembly()
        {
            var assemblyBytes = System.IO.File.ReadAllBytes(PathToAssembly);
            var symbolsBytes = System.IO.File.ReadAllBytes(PathToSymbols);
            // A missing DLL or PDB file makes this first access throw.
            return _assembly = System.Reflection.Assembly.Load(assemblyBytes, symbolsBytes);
        }
    }
}
