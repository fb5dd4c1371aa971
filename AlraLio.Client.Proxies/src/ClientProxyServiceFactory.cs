/*
 * Resolves client proxies by contract type from the MEF container held in ObjectBase.Container.
 */
using System.ComponentModel.Composition;
using AlraLio.Common;
using AlraLio.Core.Contracts;

namespace AlraLio.Client.Proxies
{
    [Export(typeof(IClientProxyServiceFactory))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class ClientProxyServiceFactory : IClientProxyServiceFactory
    {
        /// <summary>
        /// Explicit implementation, so it is reachable only through IClientProxyServiceFactory.
        /// MEF's GetExportedValue throws unless exactly one export matches T.
        /// </summary>
        T IClientProxyServiceFactory.CreateClient<T>() 
        {
            return ObjectBase.Container.GetExportedValue<T>();
        }
    }
}
