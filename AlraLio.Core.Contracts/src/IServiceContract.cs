namespace AlraLio.Core.Contracts
{
    /// <summary>
    /// Marks a WCF service contract; IClientProxyServiceFactory creates clients only for these.
    /// </summary>
    public interface IServiceContract
    {
    }
}
