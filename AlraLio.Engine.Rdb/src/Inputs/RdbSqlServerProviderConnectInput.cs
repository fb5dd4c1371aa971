/*
 * SQL Server settings bag; the manager checks Provider and the concrete type separately, so both
 * must agree.
 */
namespace AlraLio.Engine.Rdb.Inputs
{
    public class RdbSqlServerProviderConnectInput : RdbProviderConnectInput, IRdbSqlServerProviderConnectInput
    {
        public string Username { get; set; }
        public string Password { get; set; }
        public string DatabaseName { get; set; }

    }
}
