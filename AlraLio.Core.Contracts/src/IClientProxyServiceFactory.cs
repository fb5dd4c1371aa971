/*
 * Creates client proxies, restricted by constraint to IServiceContract types.
 */
namespace AlraLio.Core.Contracts
{
    public interface IClientProxyServiceFactory
    {
        T CreateClient<T>() where T : IServiceContract;
    }
}
