/*
 * Building the instance loads the MEF parts from the assemblies in the "." directory and composes
 * this object with them, filling any imports it declares.
 */
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using AlraLio.Core.Contracts;

namespace AlraLio.Business.Bootstrapper
{
    public class MEFLoaderServicesEngines : IMEFLoader
    {
        public MEFLoaderServicesEngines()
        {
            var catalog = new AggregateCatalog();
            catalog.Catalogs.Add(new DirectoryCatalog("."));
            var componsitionContainer = new CompositionContainer(catalog);
            // A missing or ambiguous export for an import makes this throw a CompositionException.
            componsitionContainer.ComposeParts(this);
        }
    }
}
