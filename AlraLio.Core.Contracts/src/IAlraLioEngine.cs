namespace AlraLio.Core.Contracts
{
    /// <summary>
    /// Marks an engine (database, web services, files...) handed out by IAlraLioEngineFactory.
    /// </summary>
    public interface IAlraLioEngine
    {
    }
}
