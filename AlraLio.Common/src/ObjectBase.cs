using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.IO;
using System.Linq;
using AlraLio.Core.Common.Extensions;
using AlraLio.Core.Contracts;

namespace AlraLio.Common
{
    /// <summary>
    /// Holds the process-wide MEF container that managers, engines and actions satisfy their
    /// imports from.
    /// </summary>
    public static class ObjectBase
    {
        /// <summary>
        /// The same container as MefExtensions.Container.
        /// </summary>
        public static CompositionContainer Container
        {
            get { return MefExtensions.Container; }
            set { MefExtensions.Container = value; }
        }

        /// <summary>
        /// Builds the container from the given catalog (may be null) plus the assemblies in each
        /// loader's folder, each folder once.
        /// </summary>
        public static void InitMEF<T>(ComposablePartCatalog catalog, IEnumerable<T> loaders) where T : IMEFLoader
        {
            var aggregateCatalog = new AggregateCatalog();

            if (catalog != null)
                aggregateCatalog.Catalogs.Add(catalog);

            foreach (var folder in loaders.Select(l => Path.GetDirectoryName(l.GetType().Assembly.Location)).Distinct())
                aggregateCatalog.Catalogs.Add(new DirectoryCatalog(folder));

            Container = new CompositionContainer(aggregateCatalog);
        }
    }
}
