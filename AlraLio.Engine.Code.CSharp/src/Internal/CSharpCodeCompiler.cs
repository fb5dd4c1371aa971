/*
 * Compiles C# source with Roslyn in two ways. Compile saves the source, with debugger calls added
 * in debug mode, as a .cs file in a shared temporary folder. It then emits a DLL and a portable
 * PDB beside that file, throws on errors, and returns a resource that loads the assembly lazily.
 * TryCompile only checks whether the source compiles: it emits to memory, reports every
 * diagnostic, and turns any exception into a failed attempt. Both build references from the host
 * application's dependency context plus caller-supplied paths, and a resolve handler finds
 * generated DLLs in the folder by simple name.
 */
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.CodeAnalysis.CSharp.Syntax;
using Microsoft.CodeAnalysis.Emit;
using Microsoft.CodeAnalysis.Text;
using Microsoft.Extensions.DependencyModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using AlraLio.Engine.Code.CSharp.Exceptions;
using AlraLio.Engine.Code.CSharp.Wrappers;
using SysCompiler = System.Runtime.CompilerServices;
using FileIO = System.IO.File;
using System.Text;
using System.Threading;

namespace AlraLio.Engine.Code.CSharp.Internal
{
    using IO = System.IO;

    public class CSharpCodeCompiler : ICSharpCodeCompiler
    {
        /// <summary>
        /// Every generated .cs, .dll and .pdb goes into this folder, and the resolve handler
        /// searches the same folder.
        /// </summary>
        readonly string _assembliesFolder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "AlraLioGeneratedAssemblies");
        
        public CSharpCodeCompiler()
        {
            // The handler is added on the process-wide event by each instance, so generated
            // assemblies that reference one another by name can be found in the output folder.
            AppDomain.CurrentDomain.AssemblyResolve += CurrentDomain_AssemblyResolve;
            // CreateDirectory does nothing when the folder exists, and creating it here lets
            // Compile write into it without checking again.
            CheckAssembliesFolder();
        }

        private void CheckAssembliesFolder()
        {
            System.IO.Directory.CreateDirectory(_assembliesFolder);
        }

        private Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            var asmNamePart = args.Name.Split(',');

            if (!asmNamePart.Any())
                return null;

            var assemblyPath = PathWrapper.CombineWithExtension(".dll", _assembliesFolder, asmNamePart[0]);
            if(FileIO.Exists(assemblyPath))
                return Assembly.LoadFrom(assemblyPath);

            return null;
        }

        public ICSharpCodeResource Compile(ICSharpCodeCompileInput input)
        {
            // Without a given name, a GUID's 32 hex digits without hyphens give a unique name. A
            // given name reuses and overwrites earlier files of that name.
            var assemblyName = input.AssemblyName ?? Guid.NewGuid().ToString().Replace("-", "");

            var (sourcePath, dllPath, pdbPath) = GenerateSourceFolder(assemblyName);

            SourceText sourceText = GetSourceText(input, sourcePath);

            var compilationOptions = GetCompilationOptions(input.Debug);
            ICollection<MetadataReference> references = GetReferences(input.Code.References);

            // The file path ties diagnostics and symbols to the saved .cs file, which holds
            // exactly this text.
            SyntaxTree syntaxTree = CSharpSyntaxTree.ParseText(sourceText, path: sourcePath);

            var compilation = CSharpCompilation
                .Create(assemblyName)
                .WithOptions(compilationOptions)
                .AddReferences(references)
                .AddSyntaxTrees(syntaxTree);

            var emitResult = CompileAssembly(compilation, sourceText, sourcePath, dllPath, pdbPath, input.CancellationToken);

            // The output files are created before Emit runs, so on failure they still exist,
            // possibly empty, beside the written source.
            if (!emitResult.Success)
            {
                // Only errors and warnings promoted to errors go into the message; plain warnings
                // are dropped.
                var reportedErrors = emitResult.Diagnostics.Where(x => x.Severity == DiagnosticSeverity.Error || x.IsWarningAsError).Select(x => x.ToString());

                throw new CSharpCodeCompilationException("Erro durante compilação do código C#. " + string.Join(Environment.NewLine, reportedErrors));
            }

            // The assembly is not loaded here; the resource reads it from the emitted files on
            // first access.
            return new CSharpCodeResource(sourcePath, dllPath, pdbPath);
        }

        /// <summary>
        /// Saves the possibly instrumented text as UTF-8 and builds a SourceText from the same
        /// bytes. canBeEmbedded lets CompileAssembly embed it in the PDB.
        /// </summary>
        private SourceText GetSourceText(ICSharpCodeCompileInput input, string sourcePath)
        {
            SyntaxNode rootSyntaxNode = GetSyntaxRoot(input.Code.Source, input.Debug);

            var rootCompileSyntaxNode = rootSyntaxNode as CSharpSyntaxNode;

            var source = rootCompileSyntaxNode.ToFullString();
            FileIO.WriteAllText(sourcePath, source, Encoding.UTF8);

            var encodedText = Encoding.UTF8.GetBytes(source);
            return SourceText.From(encodedText, encodedText.Length, Encoding.UTF8, canBeEmbedded: true);
        }

        /// <summary>
        /// Outside debug mode the parsed tree is returned unchanged. In debug mode, each method
        /// declaration with a non-empty block body gets Debugger.Launch() and Debugger.Break()
        /// before its first statement.
        /// </summary>
        private static SyntaxNode GetSyntaxRoot(string code, bool debug)
        {
            var root = CSharpSyntaxTree.ParseText(code).GetRoot();

            if (!debug)
                return root;

            // Methods are collected from the original tree first; each ReplaceNode returns a new
            // root, so the nodes are tracked to find their current version in it.
            var methodsPath = root.DescendantNodes().OfType<MethodDeclarationSyntax>().ToList();
            root = root.TrackNodes(methodsPath);
            
            foreach (var method in methodsPath)
            {
                // Expression-bodied and body-less methods have a null Body, and empty blocks offer
                // no insertion point, so these are skipped. Local functions are not
                // MethodDeclarationSyntax and are never instrumented.
                if (method.Body != null && method.Body.Statements.Any())
                {
                    // The first statement is both the insertion point and the source of the
                    // indentation copied onto the new lines.
                    var firstCmd = method.Body.Statements[0];

                    var body = method.Body.InsertNodesBefore(firstCmd,
                        new[] {
                            SyntaxFactory.ParseStatement(IndentCmd(firstCmd, "System.Diagnostics.Debugger.Launch();"), consumeFullText: true),
                            SyntaxFactory.ParseStatement(IndentCmd(firstCmd, "System.Diagnostics.Debugger.Break();"), consumeFullText: true)
                        });

                    // The body is built from the original node. Its contents still match the
                    // current tree, because each replacement changes only its own method and that
                    // method's ancestors.
                    var methodNew = method.WithBody(body);
                    root = root.ReplaceNode(root.GetCurrentNode(method), methodNew);
                }
            }

            return root;
        }

        /// <summary>
        /// Emits straight to the files. The PDB path is recorded in the DLL, and the source is
        /// embedded in the PDB, so a debugger can show it without the .cs file.
        /// </summary>
        private EmitResult CompileAssembly(CSharpCompilation compilation, SourceText sourceText, string sourcePath, string dllPath, string pdbPath, CancellationToken cancellationToken)
        {
            var emitOptions = 
                new EmitOptions()
                .WithDebugInformationFormat(DebugInformationFormat.PortablePdb)
                .WithPdbFilePath(pdbPath);

            var embeddedTexts = new[] { EmbeddedText.FromSource(sourcePath, sourceText) };

            // Create truncates an existing file, so a shorter output reusing a name leaves no
            // stale trailing bytes.
            using (var peStream = new IO.FileStream(dllPath, IO.FileMode.Create))
            using (var pdbStream = new IO.FileStream(pdbPath, IO.FileMode.Create))
            {
                // The using blocks close both files before the result is returned, so the resource
                // can read them back at once.
                var emitResult = compilation.Emit(peStream, pdbStream, options: emitOptions, embeddedTexts: embeddedTexts, cancellationToken: cancellationToken);

                return emitResult;
            }
        }

        /// <summary>
        /// Debug changes only the optimization level; unsafe code is always allowed and the output
        /// is always an AnyCpu library.
        /// </summary>
        private static CSharpCompilationOptions GetCompilationOptions(bool debug)
        {
            return new CSharpCompilationOptions(outputKind: OutputKind.DynamicallyLinkedLibrary)
                .WithOptimizationLevel(debug ? OptimizationLevel.Debug : OptimizationLevel.Release)
                .WithAllowUnsafe(true)
                .WithPlatform(Platform.AnyCpu);
        }

        /// <summary>
        /// Host compile-library paths come first, then caller paths, keyed by file name with the
        /// first entry winning. So a caller's libs/Foo.dll is ignored when a host reference already
        /// ends in Foo.dll.
        /// </summary>
        private static ICollection<MetadataReference> GetReferences(ICSharpReferencesInput input)
        {
            var references = new Dictionary<string, MetadataReference>();

            var assembliesPaths =
                DependencyContext.Default.CompileLibraries.
                SelectMany(cl => cl.ResolveReferencePaths()).
                ToList();

            assembliesPaths.ForEach(asm => IncludeRefFromAssemblyPathIfNotExists(references, asm));

            // A null input, or a null or empty collection, gives only the host references. Only
            // Path is read; FullName is unused here.
            if (input != null && input.Assemblies != null && input.Assemblies.Count > 0)
            {
                foreach (var assemblyInput in input.Assemblies)
                {
                    // An empty path or a missing file throws InvalidOperationException and stops
                    // the whole build before compiling.
                    if (string.IsNullOrEmpty(assemblyInput.Path))
                        throw new InvalidOperationException("Tentativa de carregar um assembly inválido.");

                    if(!System.IO.File.Exists(assemblyInput.Path))
                        throw new InvalidOperationException($"Referencia no path ({assemblyInput.Path}) não é valida, pois o arquivo não existe");

                    IncludeRefFromAssemblyPathIfNotExists(references, assemblyInput.Path);
                }
            }

            return references.Values;
        }

        private static void IncludeRefFromAssemblyPathIfNotExists(Dictionary<string, MetadataReference> references, string filePath)
        {
            string fileName = System.IO.Path.GetFileName(filePath);
            // The key uses the dictionary's default case-sensitive comparison, so Foo.dll and
            // foo.dll both get added.
            if (!references.ContainsKey(fileName))
            {
                references.Add(fileName, MetadataReference.CreateFromFile(filePath));
            }
        }

        /// <summary>
        /// ChangeExtension replaces only the appended .cs, so the name "My.Lib" yields My.Lib.cs,
        /// My.Lib.dll and My.Lib.pdb.
        /// </summary>
        private (string, string, string) GenerateSourceFolder(string assemblyName)
        {
            var sourcePath = PathWrapper.CombineWithExtension(".cs", _assembliesFolder, assemblyName);
            var dllPath = System.IO.Path.ChangeExtension(sourcePath, ".dll");
            var pdbPath = System.IO.Path.ChangeExtension(sourcePath, ".pdb");
            return (sourcePath, dllPath, pdbPath);
        }

        /// <summary>
        /// Counts the leading whitespace characters of the statement's full text and pads by that
        /// many spaces. With 12 spaces of indentation, the result is 12 spaces, the command and a
        /// newline; each tab counts as one space.
        /// </summary>
        private static string IndentCmd(StatementSyntax firstCmd, string newCommand)
        {
            var indent = firstCmd.ToFullString().TakeWhile(char.IsWhiteSpace).Count();
            return newCommand.PadLeft(indent + newCommand.Length) + Environment.NewLine;
        }

        /// <summary>
        /// Every exception becomes a failed attempt whose messages are the exception's message plus
        /// one level of inner message. Invalid reference paths from GetReferences land here too.
        /// </summary>
        public ICSharpCodeCompilationAttempt TryCompile(ICSharpCodeInput input)
        {
            try
            {
                return InternalTryCompile(input);
            }
            catch (Exception ex)
            {
                var messages = new List<string>() { ex.Message };

                if (ex.InnerException != null)
                    messages.Add(ex.InnerException.Message);

                return new CSharpCodeCompilationAttempt(false, messages);
            }
        }

        private ICSharpCodeCompilationAttempt InternalTryCompile(ICSharpCodeInput input)
        {
            // A random file name serves as the assembly name; nothing is written to disk.
            string assemblyName = System.IO.Path.GetRandomFileName();
            // The source is compiled as given, without debugger instrumentation and with release
            // options.
            SyntaxTree syntaxTree = CSharpSyntaxTree.ParseText(input.Source);

            ICollection<MetadataReference> references = GetReferences(input.References);

            CSharpCompilationOptions compilationOptions = GetCompilationOptions(false);

            CSharpCompilation compilation =
                CSharpCompilation
                    .Create(assemblyName)
                    .WithOptions(compilationOptions)
                    .AddReferences(references)
                    .AddSyntaxTrees(syntaxTree);

            using (var ms = new IO.MemoryStream())
            {
                // Emitting into a discarded memory stream runs the full compile, including
                // emit-time errors, without keeping output.
                EmitResult result = compilation.Emit(ms);
                List<string> messages = new List<string>();

                // Every diagnostic is reported, warnings included, unlike Compile, which keeps
                // only errors.
                foreach (var d in result.Diagnostics)
                    messages.Add(d.ToString());

                return new CSharpCodeCompilationAttempt(result.Success, messages);
            }
        }
    }
}
