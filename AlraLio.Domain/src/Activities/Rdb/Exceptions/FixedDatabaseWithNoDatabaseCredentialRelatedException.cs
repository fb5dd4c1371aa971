/*
 * Plain exception that carries only the message passed to its constructor.
 */
using System;

namespace AlraLio.Domain.Activities.Rdb.Exceptions
{
    public class FixedDatabaseWithNoDatabaseCredentialRelatedException : Exception
    {
        public FixedDatabaseWithNoDatabaseCredentialRelatedException(String message) : base(message)
        {
        }
    }
}
