/*
 * Builds the list of assembly file paths handed to the compiler as references.
 * GetAssemblyDependencies puts a fixed set of platform and library assemblies first, each located
 * through a type it contains. It then adds the user's references as resolved by
 * GetUserAssemblyReferences. A reference given by path is copied into the application base
 * directory, and the path of that copy is used. A reference given by full name is loaded to find
 * its location.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using AlraLio.Business.Contracts;
using AlraLio.Business.Contracts.Compilation.Inputs;
using AlraLio.Common;
using AlraLio.Common.Contracts;
using AlraLio.Core.Common.Exceptions;
using AlraLio.Core.Contracts;
using AlraLio.Core.ServiceModel;
using AlraLio.Engine.Common;

namespace AlraLio.Business.Common.Services
{
    public class CompilationAssemblyService
    {
        public IEnumerable<string> GetAssemblyDependencies(IEnumerable<ReferenceAssemblyInput> customAssemblies)
        {
            var assemblies = new List<string>();

            var internalAssemblies = GetAssemblyReferences();
            var externalAssemblies = GetUserAssemblyReferences(customAssemblies);

            assemblies.AddRange(internalAssemblies);
            assemblies.AddRange(externalAssemblies);

            return assemblies;
        }

        private IEnumerable<string> GetAssemblyReferences()
        {
            // Each entry is the on-disk location of the assembly that defines the named type, so
            // the list follows the builds loaded in the running process; duplicates are not
            // removed.
            return new List<string>
            {
                typeof(IResourceExchange).Assembly.Location,
                typeof(AlraLioActionBase).Assembly.Location,
                typeof(CSharpCodeAction).Assembly.Location,
                typeof(DataContractBase).Assembly.Location,
                typeof(System.Runtime.Serialization.IExtensibleDataObject).Assembly.Location,
                typeof(TestResult).Assembly.Location,
                typeof(NotFoundException).Assembly.Location,
                typeof(AlraLioActionAttribute).Assembly.Location,
                typeof(OpenQA.Selenium.Chrome.ChromeDriver).Assembly.Location,
                typeof(OpenQA.Selenium.Firefox.FirefoxDriver).Assembly.Location,
                typeof(OpenQA.Selenium.IE.InternetExplorerDriver).Assembly.Location,
                typeof(OpenQA.Selenium.PhantomJS.PhantomJSDriver).Assembly.Location,
                typeof(OpenQA.Selenium.Support.UI.SelectElement).Assembly.Location,
                typeof(ScriptWebBase).Assembly.Location,
                typeof(IWindowsRegistryEngine).Assembly.Location,
                typeof(IDbConnection).Assembly.Location,
                typeof(System.Xml.Serialization.IXmlSerializable).Assembly.Location,
                typeof(Newtonsoft.Json.JsonConvert).Assembly.Location,
                typeof(System.Xml.Linq.XElement).Assembly.Location,
                typeof(System.IO.Compression.ZipFile).Assembly.Location,
                typeof(Npgsql.NpgsqlConnection).Assembly.Location
            };
        }

        /// <summary>
        /// Stops at the first reference that fails and rethrows the error wrapped with the message
        /// prefix, keeping the original as inner exception; a reference with neither Path nor
        /// FullName is skipped.
        /// </summary>
        private IEnumerable<string> GetUserAssemblyReferences(IEnumerable<ReferenceAssemblyInput> references)
        {
            var assemblies = new List<string>();
            if (references.Any())
            {
                foreach (var reference in references)
                {
                    try
                    {
                        var assemblyPath = reference.Path;

                        if (!string.IsNullOrEmpty(assemblyPath))
                        {
                            if (!File.Exists(assemblyPath))
                                throw new NotFoundException(string.Format("Referência para o assembly '{0}' não encontrada.", assemblyPath));

                            // The copy keeps the file name, e.g. C:\libs\Foo.dll becomes <base
                            // directory>\Foo.dll. Two references with the same file name from
                            // different folders therefore map to one path, and the later copy
                            // overwrites the earlier.
                            var filePathAtWorkingDirectory = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Path.GetFileName(assemblyPath));
                            try
                            {
                                // Copy failures are swallowed, and the finally block still adds
                                // the working-directory path, so the compiler gets that path
                                // whether or not the copy happened.
                                File.Copy(assemblyPath, filePathAtWorkingDirectory, true);
                            }
                            catch (Exception)
                            {
                            }
                            finally
                            {
                                assemblies.Add(filePathAtWorkingDirectory);
                            }
                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(reference.FullName))
                            {
                                // Assembly.Load resolves the display name and loads the assembly
                                // into the current domain; its Location is the path used as the
                                // reference.
                                var customAssembly = Assembly.Load(reference.FullName);
                                assemblies.Add(customAssembly.Location);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        throw new Exception(string.Format("Erro ao carregar referências. {0}", ex.Message), ex);
                    }
                }

                return assemblies;
            }
            return assemblies;
        }
    }
}
