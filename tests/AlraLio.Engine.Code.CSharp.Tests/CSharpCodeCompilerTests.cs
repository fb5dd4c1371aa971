/*
 * Compiles C# source strings through the engine's compiler and checks the result in three ways:
 * the compiled code runs, a compiled assembly can be referenced by a later compile, and errors are
 * reported. Compile wraps a source and optional assembly paths into a compile input, and Run calls
 * a static Run method on the loaded assembly by reflection. Errors are checked both as an
 * exception from Compile and as a result object from TryCompile.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.DependencyInjection;
using AlraLio.Engine.Code.CSharp;
using AlraLio.Engine.Code.CSharp.Exceptions;
using Xunit;

namespace AlraLio.Engine.Code.CSharp.Tests
{
    public class CSharpCodeCompilerTests
    {
        /// <summary>
        /// Builds a fresh service provider on each call, so no compiler state is shared between
        /// compiles.
        /// </summary>
        private static ICSharpCodeCompiler Compiler() =>
            new ServiceCollection().AddAlraLioEngineCSharpCode().BuildServiceProvider().GetRequiredService<ICSharpCodeCompiler>();

        /// <summary>
        /// Each path becomes an assembly reference. With no paths, the reference list is empty.
        /// </summary>
        private static ICSharpCodeResource Compile(string source, params string[] referencePaths) =>
            Compiler().Compile(new CSharpCompileInput
            {
                Code = new CSharpCodeInput
                {
                    Source = source,
                    References = new CSharpReferencesInput
                    {
                        Assemblies = referencePaths.Select(p => (IAssemblyReferenceInput)new AssemblyReferenceInput { Path = p }).ToList()
                    }
                }
            });

        /// <summary>
        /// Invokes a public static parameterless Run with a null target and returns its boxed
        /// result.
        /// </summary>
        private static object Run(ICSharpCodeResource resource, string type) =>
            resource.Assembly.GetType(type).GetMethod("Run").Invoke(null, null);

        [Fact]
        public void Compile_builds_a_snippet_that_runs()
        {
            // Worked example: 1 + 2 + 3 = 6, and 6 * 2 = 12.
            var resource = Compile("using System.Linq; public static class Snippet { public static int Run() => new[] { 1, 2, 3 }.Sum() * 2; }");

            Assert.Equal(12, Run(resource, "Snippet"));
            // The compiler also writes the source to disk and exposes its path.
            Assert.True(System.IO.File.Exists(resource.PathToSource));
        }

        [Fact]
        public void Compile_lets_a_snippet_use_an_earlier_compiled_assembly()
        {
            var library = Compile("public static class Lib { public static string Name() => \"lib\"; }");

            // The first compile's assembly file is passed as a reference, so the User class can
            // call Lib.Name and returns "lib" + "!".
            var resource = Compile("public static class User { public static string Run() => Lib.Name() + \"!\"; }", library.PathToAssembly);

            Assert.Equal("lib!", Run(resource, "User"));
        }

        [Fact]
        public void A_compile_error_is_reported()
        {
            // The identifier missing is undeclared, which the C# compiler reports as CS0103.
            const string source = "public class Broken { public int Run() => missing; }";

            var error = Assert.Throws<CSharpCodeCompilationException>(() => Compile(source));
            Assert.Contains("CS0103", error.Message);

            // TryCompile reports the same failure through a success flag and message list instead
            // of throwing.
            var attempt = Compiler().TryCompile(new CSharpCodeInput { Source = source });
            Assert.False(attempt.IsCompilationSuccessful);
            Assert.Contains(attempt.CompilationMessages, m => m.Contains("CS0103"));
        }
    }
}
