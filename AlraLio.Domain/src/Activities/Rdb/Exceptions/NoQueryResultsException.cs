/*
 * Thrown by RdbScriptEnvironmentVariableQuerier when a query returns no rows.
 */
using System;

namespace AlraLio.Domain.Activities.Rdb.Exceptions
{
    public class NoQueryResultsException : Exception
    {
        public NoQueryResultsException(String message) : base(message)
        {
        }
    }
}
