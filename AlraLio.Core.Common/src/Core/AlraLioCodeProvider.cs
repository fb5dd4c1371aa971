/*
 * Compiles C# source strings supplied at construction into an assembly through CodeDOM, using
 * either the Roslyn-based provider or the classic Microsoft.CSharp one, and turns the compiler's
 * diagnostics into readable messages. The constructor seeds one CompilerParameters object with a
 * fixed set of framework references. TryCompile and Compile both add any extra assembly names to
 * that same collection before compiling. Both then hand the CompilerResults to
 * SetCompilationErrors, which sets HasErrors and fills CompilerErrorList and the joined
 * CompilerErrors text. Compile switches to an on-disk, debuggable build when the source contains a
 * Debugger.Break() call.
 */
using Microsoft.CSharp;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace AlraLio.Core.Common.Core
{
    public class AlraLioCodeProvider
    {
        public CompilerParameters CompilerParameters => _compilerParameters;

        /// <summary>
        /// Holds one formatted line per diagnostic, errors and warnings alike.
        /// </summary>
        public List<string> CompilerErrorList { get; private set; } = new List<string>();
        /// <summary>
        /// True only when errors occurred; warnings alone leave it false.
        /// </summary>
        public bool HasErrors { get; private set; }
        public string CompilerErrors { get; private set; }

        private readonly string[] _cSharpCode;
        private readonly CSharpCodeProvider _cSharpCodeProvider;
        private readonly CompilerParameters _compilerParameters;

        public AlraLioCodeProvider(bool useRoslyn, params string[] cSharpCode)
        {
            _cSharpCode = cSharpCode;
            // Both providers are CSharpCodeProvider types, so this choice only changes which
            // compiler runs the same calls.
            _cSharpCodeProvider = useRoslyn ? new Microsoft.CodeDom.Providers.DotNetCompilerPlatform.CSharpCodeProvider() : new CSharpCodeProvider();

            _compilerParameters = new CompilerParameters();
            // The references must exist before any compile, because the compile methods only add
            // to this collection.
            AddBasicReferences();
        }

        private void AddBasicReferences()
        {
            _compilerParameters.ReferencedAssemblies.Add("System.dll");
            _compilerParameters.ReferencedAssemblies.Add("System.Core.dll");
            _compilerParameters.ReferencedAssemblies.Add("System.Drawing.dll");
            _compilerParameters.ReferencedAssemblies.Add("System.Data.dll");
            _compilerParameters.ReferencedAssemblies.Add("System.ServiceProcess.dll");
            _compilerParameters.ReferencedAssemblies.Add("System.Net.dll");
            _compilerParameters.ReferencedAssemblies.Add("System.Net.Http.dll");
            _compilerParameters.ReferencedAssemblies.Add("System.Text.Json.dll");
            _compilerParameters.ReferencedAssemblies.Add("System.Threading.dll");
            _compilerParameters.ReferencedAssemblies.Add("System.Threading.Tasks.dll");
        }

        /// <summary>
        /// Compiles in memory at warning level 4 only to check the source; the CompilerResults is
        /// not returned, so callers read HasErrors, CompilerErrorList and CompilerErrors
        /// afterwards.
        /// </summary>
        public void TryCompile(params string[] assemblyNames)
        {
            _compilerParameters.GenerateInMemory = true;

            // Names are added to the collection shared with later calls, so they stay referenced
            // for any later compile.
            if (assemblyNames.Length != 0)
            {
                _compilerParameters.ReferencedAssemblies.AddRange(assemblyNames);
            }

            _compilerParameters.WarningLevel = 4;

            var compilerResults = _cSharpCodeProvider.CompileAssemblyFromSource(_compilerParameters, _cSharpCode);

            SetCompilationErrors(compilerResults);
        }

        private void SetCompilationErrors(CompilerResults compilerResults)
        {
            HasErrors = compilerResults.Errors.HasErrors;

            //Verifica se tem algum error ou warning de compilação caso true exibe isso.
            if (compilerResults.Errors.HasErrors || compilerResults.Errors.HasWarnings)
            {
                foreach (CompilerError compilerError in compilerResults.Errors)
                {
                    var isWarning = compilerError.IsWarning ? "Warning" : "Error";

                    var errorMsg = string.Format("{0} :  {1} ->  {2} at line {3}.", isWarning, compilerError.ErrorNumber,
                                                 compilerError.ErrorText, compilerError.Line);

                    CompilerErrorList.Add(errorMsg);
                }

                BuildErrorMessages();
            }
        }

        private void BuildErrorMessages()
        {
            var stringBuilder = new StringBuilder();

            foreach (var error in CompilerErrorList)
            {
                stringBuilder.AppendLine(error);
            }

            CompilerErrors = stringBuilder.ToString();
        }

        /// <summary>
        /// Overload that discards the source, pdb and assembly paths reported by the full Compile.
        /// </summary>
        public CompilerResults Compile(params string[] assemblyNames)
        {
            string outPutFile;
            string cSHarpCodeFile;
            string pdbFile = string.Empty;

            return Compile(out outPutFile, out cSHarpCodeFile, out pdbFile, assemblyNames);
        }

        public CompilerResults Compile(out string outPutAssembly, out string cSharpCodeFile, out string pdbFile, params string[] assemblyNames)
        {
            if (assemblyNames.Length != 0)
                _compilerParameters.ReferencedAssemblies.AddRange(assemblyNames);

            // Any source string containing the literal text Debugger.Break() selects the debug
            // build; the check is a plain text match, so it also fires inside comments or strings.
            bool debug = _cSharpCode.Any(x => x.Contains("Debugger.Break()"));
        
            // All three outputs start empty, so the in-memory path reports empty paths.
            cSharpCodeFile = pdbFile = outPutAssembly = string.Empty;

            CompilerResults compilerResults;

            if (debug)
            {
                // Files go into a shared AlraLio folder under the temp path, and the random file
                // name keeps compiles from overwriting each other.
                var tempFolder = CreateTempFolder();

                var outputFilename = Path.Combine(tempFolder, Path.GetRandomFileName());

                pdbFile = Path.ChangeExtension(outputFilename, "pdb");

                // Symbols and an on-disk assembly are produced, with the pdb path given explicitly
                // beside the source file.
                _compilerParameters.IncludeDebugInformation = true;
                _compilerParameters.GenerateInMemory = false;
                _compilerParameters.CompilerOptions += string.Format(" /debug /pdb:\"{0}\"", pdbFile);

                cSharpCodeFile = Path.ChangeExtension(outputFilename, "cs");
                // The sources are joined into one file and compiled from that path, so the pdb
                // refers to a source file that exists on disk.
                File.WriteAllText(cSharpCodeFile, string.Join(Environment.NewLine, _cSharpCode));

                compilerResults = _cSharpCodeProvider.CompileAssemblyFromFile(_compilerParameters, cSharpCodeFile);
            }
            else
            {
                compilerResults = _cSharpCodeProvider.CompileAssemblyFromSource(_compilerParameters, _cSharpCode);
            }

            SetCompilationErrors(compilerResults);

            // With no errors, the CompilerErrors text is emptied even if warnings were listed;
            // CompilerErrorList still holds them.
            if (!HasErrors)
            {
                outPutAssembly = _compilerParameters.OutputAssembly;
                CompilerErrors = string.Empty;
            }

            return compilerResults;
        }

        /// <summary>
        /// Directory.CreateDirectory succeeds when the folder already exists; any failure is
        /// rethrown as a plain Exception carrying the original message.
        /// </summary>
        private string CreateTempFolder()
        {
            try
            {
                var tempFolder = Path.Combine(Path.GetTempPath(), "AlraLio");

                Directory.CreateDirectory(tempFolder);

                return tempFolder;
            }
            catch (Exception ex)
            {
                throw new Exception($"Erro ao criar diretorio temporario para compilar código C#. {ex.Message}");
            }
        }
    }
}
