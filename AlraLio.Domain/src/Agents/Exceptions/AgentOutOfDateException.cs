using System;

namespace AlraLio.Domain.Agents.Exceptions
{
    /// <summary>
    /// Exceção para agents desatualizados
    /// </summary>
    public class AgentOutOfDateException : Exception
    {
        /// <summary>
        /// Construtor da exceção
        /// </summary>
        /// <param name="currentVersion">Versão atual do agent</param>
        /// <param name="recomendedVersion">Versão recomendada para o agent</param>
        public AgentOutOfDateException(string currentVersion, string recomendedVersion) : base("Agent instance is out of date") 
        {
            // Both versions are required; a null for either throws before the properties are set.
            CurrentVersion = currentVersion ?? throw new ArgumentNullException(nameof(currentVersion));
            RecomendedVersion = recomendedVersion ?? throw new ArgumentNullException(nameof(recomendedVersion));
        }

        /// <summary>
        /// Versão atual do agent
        /// </summary>
        public string CurrentVersion { get; private set; }

        /// <summary>
        /// Versão recomendada do agent
        /// </summary>
        public string RecomendedVersion { get; private set; }
    }
}
