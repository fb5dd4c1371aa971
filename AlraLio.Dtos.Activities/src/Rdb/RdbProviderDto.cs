/*
 * Database providers; SqlServer is zero and therefore the default.
 */
namespace AlraLio.Dtos.Activities.Rdb
{
    public enum RdbProviderDto
    {
        SqlServer = 0,
        Oracle = 1
    }
}
