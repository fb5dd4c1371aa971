/*
 * Compiles a C# snippet supplied with an action at runtime and runs the first compiled type that
 * implements a condition interface. Each outcome becomes a WinFormActionResultBaseData. Both
 * ExecuteCSharpCode overloads call Compile first and stop on its ErrorCSharpCondition result. A
 * RunCondition that returns normally counts as success. Anything thrown while creating or running
 * the condition type becomes ErrorCSharpCondition carrying the exception message.
 */
using System;
using System.CodeDom.Compiler;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using AlraLio.Common.Contracts;
using AlraLio.Core.Common.Core;
using AlraLio.Core.Contracts;

namespace AlraLio.WinForms.Actions
{
    /// <summary>
    /// Holds only static helpers; AlraLioTypeText derives from it so its action code can call
    /// ExecuteCSharpCode directly.
    /// </summary>
    public class AlraLioWinFormActionBase
    {
        /// <summary>
        /// TypeText calls this with the control it found. With Beginning, an error here stops the
        /// typing; otherwise it runs after a successful typing, and its error replaces the typing
        /// result.
        /// </summary>
        public static WinFormActionResultBaseData ExecuteCSharpCode(string cSharpCode, Control control, string productVersion)
        {
            CompilerResults compilerResults;

            WinFormActionResultBaseData winFormActionResultBaseDataCompile = Compile(cSharpCode, out compilerResults);
            // Compile returns only SuccessCSharpCondition or ErrorCSharpCondition, so any other
            // value means compilerResults holds a usable assembly.
            if (winFormActionResultBaseDataCompile.WinFormActionResult == WinFormActionResultEnum.ErrorCSharpCondition)
            {
                return winFormActionResultBaseDataCompile;
            }

            // GetInterfaces also lists inherited interfaces; if several types qualify, only the
            // first one GetTypes returns is run.
            var type = compilerResults.CompiledAssembly.GetTypes().FirstOrDefault(x => x.GetInterfaces().Contains(typeof(IWinFormActionCondition)));

            if (type == null)
            {
                return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorCSharpCondition,
                    "Não foi encontrada nenhuma classe que implemente IWinFormActionCondition.");
            }

            try
            {
                // The type needs a parameterless constructor; a missing or throwing one lands in
                // the outer catch.
                object objectType = Activator.CreateInstance(type);
                try
                {
                    // This overwrites any Tag the control already had, and the version stays there
                    // afterwards, so condition code can read it from the control it receives.
                    control.Tag = productVersion;
                    (objectType as IWinFormActionCondition).RunCondition(control);
                    return new WinFormActionResultBaseData(WinFormActionResultEnum.SuccessCSharpCondition);
                }
                catch (Exception ex)
                {
                    // The inner wrap prefixes a hint to the message; the outer catch then turns
                    // it, and constructor failures, into ErrorCSharpCondition.
                    throw new Exception("Erro ao executar condição, verifique se existe o método 'RunCondition(object control)'. " + ex.Message, ex);
                }
            }
            catch (Exception ex)
            {
                return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorCSharpCondition, ex.Message);
            }
        }

        /// <summary>
        /// Follows the same flow without a control: the type must implement IActionCondition and
        /// receives the version string as its argument.
        /// </summary>
        public static WinFormActionResultBaseData ExecuteCSharpCode(string cSharpCode, string productVersion)
        {
            CompilerResults compilerResults;

            WinFormActionResultBaseData winFormActionResultBaseDataCompile = Compile(cSharpCode, out compilerResults);
            if (winFormActionResultBaseDataCompile.WinFormActionResult == WinFormActionResultEnum.ErrorCSharpCondition)
            {
                return winFormActionResultBaseDataCompile;
            }

            var type = compilerResults.CompiledAssembly.GetTypes().FirstOrDefault(x => x.GetInterfaces().Contains(typeof(IActionCondition)));

            if (type == null)
            {
                return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorCSharpCondition,
                    "Não foi encontrada nenhuma classe que implemente IActionCondition.");
            }

            try
            {
                object objectType = Activator.CreateInstance(type);
                try
                {
                    (objectType as IActionCondition).RunCondition(productVersion);
                    return new WinFormActionResultBaseData(WinFormActionResultEnum.SuccessCSharpCondition);
                }
                catch (Exception ex)
                {
                    throw new Exception("Erro ao executar condição, verifique se existe o método 'RunCondition(object control)'. " + ex.Message, ex);
                }
            }
            catch (Exception ex)
            {
                return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorCSharpCondition, ex.Message);
            }
        }

        private static WinFormActionResultBaseData Compile(string cSharpCode, out CompilerResults compilerResults)
        {
            var compiler =
                        new AlraLioCodeProvider(false,
                            new[] { cSharpCode });

            // The snippet can reference System.Windows.Forms and the assembly that defines
            // IResourceExchange, whose path is read at runtime from the loaded type.
            compilerResults = compiler.Compile(new[]{"System.Windows.Forms.dll",
                                typeof(IResourceExchange).Assembly.Location});
            // Every entry in Errors is reported, one line each, but only real errors (not
            // warnings) fail the compile step.
            if (compilerResults.Errors.HasErrors)
            {
                StringBuilder sb = new StringBuilder();
                foreach (CompilerError error in compilerResults.Errors)
                    sb.AppendLine(error.ErrorText);

                return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorCSharpCondition, sb.ToString());
            }

            return new WinFormActionResultBaseData(WinFormActionResultEnum.SuccessCSharpCondition);
        }
    }
}
