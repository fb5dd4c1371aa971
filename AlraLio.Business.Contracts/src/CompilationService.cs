/*
 * Compiles user C# code against the reference list from CompilationAssemblyService. It returns
 * whether compilation succeeded, together with the errors the provider reported.
 */
using System.Linq;
using AlraLio.Business.Contracts.Compilation.Input;
using AlraLio.Business.Contracts.Compilation.Output;
using AlraLio.Core.Common.Core;
using AlraLio.Business.Common.Services;

namespace AlraLio.Business.Contracts
{
    public class CompilationService
    {
        private CompilationAssemblyService _compilationAssemblyService;
        public CompilationService() { _compilationAssemblyService = new CompilationAssemblyService(); }

        public CompilationAttemptOutput TryCompile(CompilationAttemptInput cSharpCode)
        {
            // Initialize compiler provider and code compiler
            var compiler = new AlraLioCodeProvider(true, cSharpCode.Code);
            if (_compilationAssemblyService == null)
            {
                _compilationAssemblyService = new CompilationAssemblyService();
            }

            // Internal references come first, followed by the user's custom assemblies.
            var assemblies = _compilationAssemblyService.GetAssemblyDependencies(cSharpCode.CustomAssemblies);
            compiler.CompilerParameters.ReferencedAssemblies.AddRange(assemblies.ToArray());
            
            compiler.TryCompile();

            var result = !compiler.HasErrors;
            // Distinct drops repeated errors by the element type's equality; success is taken only
            // from HasErrors, not from whether this list is empty.
            var errors = compiler.CompilerErrorList.Distinct().ToList();

            var compilationAttemptOutput = new CompilationAttemptOutput(result, errors);
            return compilationAttemptOutput;
        }
    }
}
