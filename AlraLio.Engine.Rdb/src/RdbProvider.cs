/*
 * Provider selector with explicit values; because SqlServer is 0, an unassigned RdbProvider field
 * or property reads as SqlServer.
 */
namespace AlraLio.Engine.Rdb
{
    public enum RdbProvider
    {
        SqlServer = 0,
        Oracle = 1
    }
}
