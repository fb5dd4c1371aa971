/*
 * Extracts an error message from a SqlException.
 */
using System.Data.SqlClient;

namespace AlraLio.Domain.Activities.Rdb.Contracts
{
    public interface ISqlServerExceptionHandling
    {
        string GetErrorMessage(SqlException sqlException);
    }
}
