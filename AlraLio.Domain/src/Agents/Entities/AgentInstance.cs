using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using AlraLio.Core.Domain.Entities;

namespace AlraLio.Domain.Agents.Entities
{
    /// <summary>
    /// Entidade que representa uma instância de agent
    /// </summary>
    public class AgentInstance : Entity
    {
        private string _serverName;
        private string _ipAddress;

        /// <summary>
        /// Tamanho máximo para <see cref="ServerName"/>
        /// </summary>
        public const int SERVERNAME_MAX_LENGTH = 64;
        
        /// <summary>
        /// Tamanho máximo para <see cref="IpAddress"/>
        /// </summary>
        public const int IPADDRESS_MAX_LENGTH = 64;
        
        /// <summary>
        /// Tamanho máximo para <see cref="AgentToHostToken"/>
        /// </summary>
        public const int AGENTTOHOSTTOKEN_MAX_LENGTH = 2048;
        
        /// <summary>
        /// Tamanho máximo para <see cref="HostToAgentToken"/>
        /// </summary>
        public const int HOSTTOAGENTTOKEN_MAX_LENGTH = 2048;

        /// <summary>
        /// Tamanho máximo para <see cref="Version"/>
        /// </summary>
        public const int VERSION_MAX_LENGTH = 16;
        
        /// <summary>
        /// Nome da instância de agent
        /// </summary>
        [Required]
        [MaxLength(SERVERNAME_MAX_LENGTH)]
        public string ServerName
        {
            // Values are stored lower-cased, so "AGENT01" is read back as "agent01" and
            // comparisons by name ignore case.
            get => _serverName;
            // Null passes through unchanged; the Required attribute is what reports it, not the
            // setter.
            set => _serverName = value?.ToLowerInvariant();
        }
        
        /// <summary>
        /// Endereço IP da instância do agent
        /// </summary>
        [Required]
        [MaxLength(IPADDRESS_MAX_LENGTH)]
        public string IpAddress
        {
            get => _ipAddress;
            // Stored as given, with no normalization, unlike ServerName.
            set => _ipAddress = value;
        }

        /// <summary>
        /// Lista de endpoints a serem testados para determinar a URL de conexão com o agent
        /// </summary>
        public ICollection<string> Endpoints { get; set; }
        
        /// <summary>
        /// Token que o AGENT usa para acessar o host 
        /// </summary>
        [Required]
        [MaxLength(AGENTTOHOSTTOKEN_MAX_LENGTH)]
        public string AgentToHostToken { get; set; }
        
        /// <summary>
        /// Token que o host usa para acessar o AGENT
        /// </summary>
        [Required]
        [MaxLength(HOSTTOAGENTTOKEN_MAX_LENGTH)]
        public string HostToAgentToken { get; set; }
        
        /// <summary>
        /// Versão da instância do agent
        /// </summary>
        [Required]
        [MaxLength(VERSION_MAX_LENGTH)]
        public string Version { get; set; }

        /// <summary>
        /// Data de publicação da versão atual do agent
        /// </summary>
        public System.DateTime PublishDate { get; set; }
    }
}
