using System.Collections.Generic;
using System.Linq;
using AlraLio.Business.Contracts.Compilation.Inputs;

namespace AlraLio.Business.Contracts.Compilation.Input
{
    /// <summary>
    /// Entrada da compilação.
    /// </summary>
    public class CompilationAttemptInput
    {
        /// <summary>
        /// Código em csharp que será compilado.
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// Assemblies customizados do código que será compilado.
        /// </summary>
        public IEnumerable<ReferenceAssemblyInput> CustomAssemblies { get; set; } = Enumerable.Empty<ReferenceAssemblyInput>();

    }
}
