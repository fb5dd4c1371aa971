/*
 * Signals that an environment's key dictionary has no serialized database credential;
 * EnvironmentKeysSerializer throws it when deserializing.
 */
using System;

namespace AlraLio.Domain.Environments.Exceptions
{
    public class EnvironmentHasNoDatabaseCredentialRelatedException : Exception
    {
        public EnvironmentHasNoDatabaseCredentialRelatedException(string message) : base(message)
        {
        }
    }
}
