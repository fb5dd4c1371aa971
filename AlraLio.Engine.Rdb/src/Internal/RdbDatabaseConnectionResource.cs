namespace AlraLio.Engine.Rdb.Internal
{
    /// <inheritdoc />
    /// <seealso cref="RdbConnectionResource" />
    /// <seealso cref="IRdbDatabaseConnectionResource" />
    public class RdbDatabaseConnectionResource : RdbConnectionResource, IRdbDatabaseConnectionResource
    {
    }
}
