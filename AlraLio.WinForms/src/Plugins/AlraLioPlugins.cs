/*
 * Finds plugin classes in the DLLs of a folder and keeps one instance of each in a process-wide
 * list. It then hands out the first loaded plugin whose AlraLioPluginAttribute covers a given
 * namespace. LoadPlugins checks that the folder exists right away but scans its DLLs on a
 * background task, so GetPlugin may find nothing at first. A type qualifies when it is public, not
 * abstract, implements any of the interfaces given to the constructor, and has a public
 * parameterless constructor. Loader failures are collected in LoadedErrors, and other failures are
 * skipped silently.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;

namespace AlraLio.WinForms.Plugins
{
    /// <summary>
    /// AllowMultiple lets one plugin class claim several namespaces, each with its own ignore list.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class AlraLioPluginAttribute : Attribute
    {
        private List<string> _ignoreNamespaces;

        /// <summary>
        /// Used as a prefix of the control namespace in GetPlugin. If it is left null, StartsWith
        /// throws there and the catch skips that plugin.
        /// </summary>
        public string Namespace { get; set; }
        public List<string> IgnoreNamespaces
        {
            get
            {
                // Created lazily so that IgnoreNamespaces is never null, even after the
                // parameterless constructor.
                if (_ignoreNamespaces == null)
                    _ignoreNamespaces = new List<string>();
                return _ignoreNamespaces;
            }
            private set
            {
                _ignoreNamespaces = value;
            }
        }

        /// <summary>
        /// Sets only the exclusion prefixes; Namespace has to come from the property.
        /// </summary>
        public AlraLioPluginAttribute(params string[] ignoreNamespaces)
        {
            IgnoreNamespaces = ignoreNamespaces.ToList();
        }

        public AlraLioPluginAttribute()
        {
        }
    }

    public class AlraLioPlugins
    {
        private readonly string _path;
        /// <summary>
        /// Static and replaced by every constructor call, so creating a second AlraLioPlugins
        /// drops the plugins found by the first and GetPlugin sees only the newest set.
        /// </summary>
        private static List<object> _loadedPlugins;
        private static readonly object _pluginsLock = new object();
        private readonly Type[] _types;
        private readonly StringBuilder _loadedErrors;
        public static readonly string PluginsDefaultFolder = Path.Combine("AlraLio", "AutomationPlugins");


        /// <summary>
        /// Locked because the background load appends to the builder; the missing-folder message is
        /// appended before any task starts.
        /// </summary>
        public string LoadedErrors { get { lock (_loadedErrors) return _loadedErrors.ToString(); } }
        public static List<object> LoadedPlugins { get { return _loadedPlugins; } }

        public AlraLioPlugins(string path, Type[] types)
        {
            _types = types;
            _path = path;
            _loadedErrors = new StringBuilder();
            _loadedPlugins = new List<object>();
        }


        public void LoadPlugins()
        {
            if (!Directory.Exists(_path))
            {
                _loadedErrors.AppendLine($"Diretório '{_path}' não encontrado");
                return;
            }

            Task.Run(() =>
            {
                // Only the top folder is searched, and its files are loaded one after another on a
                // single task.
                var files = Directory.GetFiles(_path, "*.dll");
                foreach (var file in files)
                {
                    LoadFiles(file);
                }
            });
        }

        private void LoadFiles(string fullFileName)
        {
            if (File.Exists(fullFileName))
            {
                try
                {
                    var assembly = Assembly.LoadFrom(fullFileName);

                    if (assembly != null)
                    {
                        // When some types cannot load, GetTypes throws ReflectionTypeLoadException
                        // before the loop starts. Then nothing from that assembly is instantiated
                        // and only the loader messages are kept.
                        foreach (Type type in assembly.GetTypes())
                        {
                            //Verifica se é uma implementação dos tipos passados no construtor do objeto
                            if (type.IsPublic && !type.IsAbstract)
                            {
                                foreach (var typeEx in _types)
                                {
                                    // Compares by the interface's full-name string, not by Type
                                    // identity. A type that implements two of the given interfaces
                                    // is instantiated twice.
                                    if (type.GetInterface(typeEx.ToString()) != null)
                                        InstanciateObject(type);
                                }

                            }
                        }
                    }
                }
                catch (ReflectionTypeLoadException typeLoadException)
                {
                    lock (_loadedErrors)
                        foreach (var loaderException in typeLoadException.LoaderExceptions)
                            _loadedErrors.AppendLine(loaderException.Message);
                }
                catch (Exception)
                {
                }
            }
        }

        private Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            if (File.Exists(args.Name))
                return Assembly.LoadFrom(args.Name);

            var directory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            var directoryInfo = Directory.GetParent(directory);
            var theDll = Path.Combine(directoryInfo.FullName, args.RequestingAssembly.GetName().Name);

            if (!File.Exists(theDll)) return null;

            var current = Assembly.LoadFrom(theDll);
            return current;
        }

        private void InstanciateObject(Type type)
        {
            // Only a public parameterless constructor is found, and types without one are skipped
            // with no error recorded. A constructor that throws ends the scan of that assembly
            // through the general catch in LoadFiles.
            var construtor = type.GetConstructor(Type.EmptyTypes);

            if (construtor != null)
            {
                var genericAlraLioControlInfo = Activator.CreateInstance(type);
                lock (_pluginsLock)
                    LoadedPlugins.Add(genericAlraLioControlInfo);
            }
        }

        /// <summary>
        /// Returns the first plugin, in the order added, that casts to T and has an attribute whose
        /// Namespace prefixes controlNamespace with none of its ignore prefixes matching; a failed
        /// cast is skipped by the catch. For example, Namespace "Vendor.Grid" with ignore
        /// "Vendor.Grid.Lite" matches "Vendor.Grid.Pro" but not "Vendor.Grid.Lite.Cells". Null,
        /// empty or unmatched input gives default(T).
        /// </summary>
        public static T GetPlugin<T>(string controlNamespace)
        {
            if (string.IsNullOrEmpty(controlNamespace))
                return default(T);

            // Works on a copy taken under the lock, so the background loader can keep adding while
            // this loop runs.
            var loadedPlugins = SnapshotLoadedPlugins();
            if (loadedPlugins != null && loadedPlugins.Any())
            {
                foreach (var loadedPlugin in loadedPlugins)
                {
                    try
                    {
                        var plugin = (T)loadedPlugin;
                        var attributes = (AlraLioPluginAttribute[])loadedPlugin.GetType().GetCustomAttributes(typeof(AlraLioPluginAttribute), true);

                        //Encontra o primeiro alraLioPluginFileAttribute que satisfaz as responsabilidades do plugin
                        if (attributes.Any(attribute => controlNamespace.StartsWith(attribute.Namespace) && !attribute.IgnoreNamespaces.Any(controlNamespace.StartsWith)))
                        {
                            return plugin;
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            return default(T);
        }

        private static List<object> SnapshotLoadedPlugins()
        {
            lock (_pluginsLock)
                return _loadedPlugins?.ToList();
        }


    }

}
