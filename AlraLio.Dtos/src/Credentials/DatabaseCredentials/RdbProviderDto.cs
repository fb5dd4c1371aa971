/*
 * The database provider is SqlServer = 1 or Oracle = 2. Zero, the default, names neither.
 */
namespace AlraLio.Dtos.Credentials.DatabaseCredentials
{
    public enum RdbProviderDto
    {
        SqlServer = 1,
        Oracle = 2
    }
}
