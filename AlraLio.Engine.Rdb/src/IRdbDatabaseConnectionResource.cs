namespace AlraLio.Engine.Rdb
{
    /// <summary>
    /// A connection opened on one database (not only on the server), as made by
    /// IRdbManager.CreateDatabaseConnection; activities find it among the context resources.
    /// </summary>
    public interface IRdbDatabaseConnectionResource : IRdbConnectionResource
    {
    }
}
