/*
 * SQL Server credentials and target database; SqlServerManager quotes the credentials and appends
 * DatabaseName as Initial Catalog.
 */
namespace AlraLio.Engine.Rdb
{
    public interface IRdbSqlServerProviderConnectInput : IRdbProviderConnectInput
    {
        string Username { get; set; }
        string Password { get; set; }
        string DatabaseName { get; set; }
    }
}
