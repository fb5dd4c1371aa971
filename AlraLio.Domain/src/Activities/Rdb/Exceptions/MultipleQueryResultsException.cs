/*
 * Thrown by RdbScriptEnvironmentVariableQuerier when a query returns more than one row or column.
 */
using System;

namespace AlraLio.Domain.Activities.Rdb.Exceptions
{
    public class MultipleQueryResultsException : Exception
    {
        public MultipleQueryResultsException(String message) : base(message)
        {
        }
    }
}
