/*
 * Batches SOAP requests for one named server. Each item holds an endpoint, a username and
 * password, and a message with the SOAP action and envelope text.
 */
using System;
using System.Collections.Generic;

namespace AlraLio.Dtos.AgentProxy.Inputs
{
    public class HostSoapBatchRequestInput
    {
        public string ServerName { get; set; }
        public ICollection<ProxySoapRequestItemDto> Requests { get; set; }
    }

    public class ProxySoapRequestItemDto
    {
        public string Endpoint { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public ProxySoapMessageDto Message { get; set; }
    }

    public class ProxySoapMessageDto
    {
        public string Action { get; set; }
        public string Envelope { get; set; }
    }
}
