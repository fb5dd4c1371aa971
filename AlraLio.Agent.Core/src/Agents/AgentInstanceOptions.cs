/*
 * Settings that the publisher job copies into both the publish request and the stored agent
 * instance; Endpoints must be non-null.
 */
using System;
using System.Collections.Generic;

namespace AlraLio.Agent.Core.Agents
{
    public class AgentInstanceOptions
    {
        public string ServerName { get; set; }
        public string IpAddress { get; set; }
        public string HostToAgentToken { get; set; }
        public IEnumerable<string> Endpoints { get; set; }
        public string Version { get; set; }
    }
}
