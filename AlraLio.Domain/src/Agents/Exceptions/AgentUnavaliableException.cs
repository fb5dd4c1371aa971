using System;

namespace AlraLio.Domain.Agents.Exceptions
{
    /// <summary>
    /// Exceção para instâncias de agent indisponíveis
    /// </summary>
    public class AgentUnavaliableException : Exception
    {
        /// <summary>
        /// Nome da instância que está indisponível
        /// </summary>
        public string ServerName { get; set; }

        /// <summary>
        /// Construtor da exceção
        /// </summary>
        /// <param name="serverName">Nome da instância que está indisponível</param>
        public AgentUnavaliableException(string serverName) : base($"O Agent {serverName} está indisponível") 
        {
            // A null server name is rejected here, though the parameterless constructor leaves
            // ServerName null.
            ServerName = serverName ?? throw new ArgumentNullException(nameof(serverName));
        }

        /// <summary>
        /// Private constructors can only be reached from inside this class; both still reject a
        /// null server name.
        /// </summary>
        private AgentUnavaliableException(string serverName, string message, Exception innerException) : base(message, innerException) 
        {
            ServerName = serverName ?? throw new ArgumentNullException(nameof(serverName));
        }

        private AgentUnavaliableException(string serverName, System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) 
        {
            ServerName = serverName ?? throw new ArgumentNullException(nameof(serverName));
        }

        ///<inheritdoc />
        public AgentUnavaliableException() { }
    }
}
