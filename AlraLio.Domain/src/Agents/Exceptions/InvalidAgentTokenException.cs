using System;

namespace AlraLio.Domain.Agents.Exceptions
{
    /// <summary>
    /// Exceção para instâncias de agent indisponíveis
    /// </summary>
    public class InvalidAgentTokenException : Exception
    {
        /// <inheritdoc />
        public InvalidAgentTokenException()
        {
        }

        /// <inheritdoc />
        public InvalidAgentTokenException(string message) : base(message)
        {
        }

        /// <inheritdoc />
        public InvalidAgentTokenException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
