using System;
using System.Collections.Generic;
using AlraLio.Core.Domain.Builders;
using AlraLio.Domain.Agents.Entities;

namespace AlraLio.Domain.Agents.Builders
{
    /// <summary>
    /// Construtor de <see cref="AgentInstance"/>
    /// </summary>
    public class AgentInstanceBuilder : EntityBuilder<AgentInstance>
    {
        ///<inheritdoc />
        public AgentInstanceBuilder(IEntityBuilderServices<AgentInstance> services) : base(services) { }

        /// <summary>
        /// Define o nome do server no <see cref="AgentInstance"/>
        /// </summary>
        /// <param name="serverName"></param>
        /// <returns></returns>
        public AgentInstanceBuilder WithServerName(string serverName)
        {
            // The instance lower-cases the name, so the builder need not normalize it.
            Instance.ServerName = serverName;
            return this;
        }
        
        /// <summary>
        /// Define o endereço IP no <see cref="AgentInstance"/>
        /// </summary>
        /// <param name="ipAddress"></param>
        /// <returns></returns>
        public AgentInstanceBuilder WithIpAddress(string ipAddress)
        {
            Instance.IpAddress = ipAddress;
            return this;
        }
        
        /// <summary>
        /// Define o token que o <see cref="AgentInstance"/> utiliza para se conectar ao host
        /// </summary>
        /// <param name="token"></param>
        /// <returns></returns>
        public AgentInstanceBuilder WithAgentToHostToken(string token)
        {
            Instance.AgentToHostToken = token;
            return this;
        }
        
        /// <summary>
        /// Define o token que o host utiliza para se conectar ao <see cref="AgentInstance"/> 
        /// </summary>
        /// <param name="token"></param>
        /// <returns></returns>
        public AgentInstanceBuilder WithHostToAgentToken(string token)
        {
            Instance.HostToAgentToken = token;
            return this;
        }
        
        /// <summary>
        /// Define a data da versão no <see cref="AgentInstance"/>
        /// </summary>
        /// <param name="publishDate"></param>
        /// <returns></returns>
        public AgentInstanceBuilder WithPublishDate(DateTime publishDate)
        {
            Instance.PublishDate = publishDate;
            return this;
        }

        /// <summary>
        /// Define a versão no <see cref="AgentInstance"/>
        /// </summary>
        /// <param name="version"></param>
        /// <returns></returns>
        public AgentInstanceBuilder WithVersion(string version)
        {
            Instance.Version = version;
            return this;
        }

        /// <summary>
        /// Internal, so only code inside this assembly can set the endpoints; the collection is
        /// assigned by reference, not copied.
        /// </summary>
        internal AgentInstanceBuilder WithEndpoints(ICollection<string> endpoints)
        {
            Instance.Endpoints = endpoints;
            return this;
        }
    }
}
