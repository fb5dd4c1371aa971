/*
 * On construction, scans the assemblies in the "." directory for MEF parts and uses them to
 * satisfy any imports declared on this instance.
 */
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using AlraLio.Core.Contracts;

namespace AlraLio.Business.Bootstrapper
{
    public class MEFLoaderBusinessManagers : IMEFLoader
    {
        public MEFLoaderBusinessManagers()
        {
            var catalog = new AggregateCatalog();
            catalog.Catalogs.Add(new DirectoryCatalog("."));
            var componsitionContainer = new CompositionContainer(catalog);
            // Throws a CompositionException if an import on this instance cannot be satisfied from
            // the catalog.
            componsitionContainer.ComposeParts(this);
        }
    }
}
