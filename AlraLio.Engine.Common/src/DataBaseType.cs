/*
 * Selects the database kind, SQL Server or Oracle; IAliasManagerEngine.CreateAliasName takes this
 * type.
 */
namespace AlraLio.Engine.Common
{
    public enum DataBaseType
    {
        SqlServer,
        Oracle
    }
}
