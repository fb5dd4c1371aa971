/*
 * Alias input preset for Oracle, defaulting the database type to the Oracle provider name and the
 * provider to "OracleClient".
 */
using AlraLio.Engine.Rdb;

namespace AlraLio.Engine.Rm.RMAlias
{
    public class CreateOracleAliasInput : CreateAliasInput
    {
        public override string DbType { get; set; } = RdbProvider.Oracle.ToString();
        public override string DbProvider { get; set; } = "OracleClient";
    }
}
