/*
 * Runs a SQL Server connection test described by its input and returns the outcome as a
 * ConnectionTestResult.
 */
using AlraLio.Core.Domain.Contracts;
using AlraLio.Domain.Credentials.Rdb.Inputs;
using AlraLio.Domain.Credentials.Rdb.Results;

namespace AlraLio.Domain.Credentials.Rdb.Contracts
{
    public interface ISqlServerConnectionTester
    {
        ConnectionTestResult Test(SqlServerConnectionTestInput input);
    }
}
