namespace AlraLio.Core.Contracts
{
    /// <summary>
    /// Marks a business engine exported to MEF and handed out by IBusinessEngineFactory.
    /// </summary>
    public interface IBusinessEngine
    {
    }
}
