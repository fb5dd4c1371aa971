/*
 * Exposes a tryCompile GraphQL field that turns a request argument into compiler input and returns
 * the compiler's attempt object. The resolver reads the argument as a DTO and maps each listed
 * assembly reference to a domain AssemblyReference. It then wraps those references and the source
 * in a CSharpCodeInput and hands that to the injected compiler.
 */
using System;
using System.Collections.Generic;
using GraphQL;
using GraphQL.Types;
using AlraLio.Agent.Services.Activities.CSharpCode.Inputs;
using AlraLio.Agent.Services.Activities.Rdb.Types;
using AlraLio.Domain.Activities.CSharpCode.ValueObjects;
using AlraLio.Dtos.Activities.CSharpCode;
using AlraLio.Engine.Code.CSharp;

namespace AlraLio.Agent.Services.Activities.Rdb
{
    public class CSharpCodeModuleQuery : ObjectGraphType
    {
        private readonly ICSharpCodeCompiler _compiler;

        /// <summary>
        /// Chains to the private constructor first, so the field is defined before the compiler is
        /// stored; the resolver reads _compiler only when a query runs.
        /// </summary>
        public CSharpCodeModuleQuery(ICSharpCodeCompiler compiler) : this()
        {
            _compiler = compiler ?? throw new ArgumentNullException(nameof(compiler));
        }

        private CSharpCodeModuleQuery()
        {
            Field<CSharpCodeCompilationAttemptType>()
                .Name("tryCompile")
                .Argument<NonNullGraphType<CSharpCodeCompilationAttemptInput>>("request", 
                    "Requisição de compilação de código")
                .Resolve(GetCompilationAttempt);
        }

        private object GetCompilationAttempt(IResolveFieldContext<object> context)
        {
            var request = context.GetArgument<CSharpCodeCompilationAttemptDto>("request");
            var customAssemblyReferences = GetCustomAssemblyReferences(request);
            var compilationAttemptInput = GetCSharpCodeInput(request, customAssemblyReferences);
            return _compiler.TryCompile(compilationAttemptInput);
        }

        private static List<AssemblyReference> GetCustomAssemblyReferences(
            CSharpCodeCompilationAttemptDto request)
        {
            var customAssemblyReferences = new List<AssemblyReference>();
            // A request without references yields an empty list rather than null, so the compiler
            // input always receives a list.
            if (request.References != null)
            {
                foreach (var reference in request.References)
                {
                    // The constructor takes the path before the full name, the reverse of the
                    // input field order, so swapping these arguments would silently mix them up.
                    customAssemblyReferences.Add(new AssemblyReference(
                        reference.Path,
                        reference.FullName));
                }
            }

            return customAssemblyReferences;
        }

        private static CSharpCodeInput GetCSharpCodeInput(
            CSharpCodeCompilationAttemptDto request, 
            List<AssemblyReference> customAssemblyReferences)
        {
            var compilationAttemptInput = new CSharpCodeInput
            {
                Source = request.Source,
                References = new CSharpScriptReferences
                {
                    Assemblies = customAssemblyReferences
                }
            };
            return compilationAttemptInput;
        }
    }
}
