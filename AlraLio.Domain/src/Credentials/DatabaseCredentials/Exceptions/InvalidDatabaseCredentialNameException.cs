/*
 * Thrown by SqlServerConnectionManager.GetDatabaseName when a SQL Server credential's database
 * name is null or whitespace.
 */
using System;

namespace AlraLio.Domain.Credentials.DatabaseCredentials.Exceptions
{
    public class InvalidDatabaseCredentialNameException : Exception
    {
        public InvalidDatabaseCredentialNameException(string message)
            :base(message)
        {

        }
    }
}
