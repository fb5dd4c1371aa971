/*
 * Fixes DbType and DbProvider to the exact texts AliasFileManager treats as SQL Server, so the
 * alias is stored with a separate server and name and later parsed with an Initial Catalog.
 */
using System;

namespace AlraLio.Engine.Rm
{
    public class CreateSqlServerAliasInput : CreateAliasInput
    {
        public override string DbType
        {
            get => "SqlServer";
            // Assigning either property throws, even inside an object initializer.
            set => throw new InvalidOperationException("When using CreateSqlServerAliasInput DatabaseType is immutable");
        }

        public override string DbProvider
        {
            get => "SqlClient";
            set => throw new InvalidOperationException("When using CreateSqlServerAliasInput DatabaseProvider is immutable");
        }
    }
}
