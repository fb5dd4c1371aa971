/*
 * Input for IAgentsApi.PublishAsync. Unlike most collections here, Endpoints has no initializer
 * and starts null.
 */
using System;
using System.Collections.Generic;

namespace AlraLio.HostApi.Agents
{
    public class PublishAgentInstanceDto
    {
        public string ServerName { get; set; }


        public string IpAddress { get; set; }


        public string HostToAgentToken { get; set; }


        public string Version { get; set; }


        public ICollection<string> Endpoints { get; set; }
    }
}
