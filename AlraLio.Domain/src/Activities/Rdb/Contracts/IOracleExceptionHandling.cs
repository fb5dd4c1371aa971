/*
 * Extracts an error message from an OracleException.
 */
using Oracle.ManagedDataAccess.Client;

namespace AlraLio.Domain.Activities.Rdb.Contracts
{
    public interface IOracleExceptionHandling
    {
        string GetErrorMessage(OracleException oracleException);
    }
}
