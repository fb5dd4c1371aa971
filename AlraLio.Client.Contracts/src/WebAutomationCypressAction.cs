using System.Runtime.Serialization;
using AlraLio.Common;
using AlraLio.Common.Contracts.Dtos.WebAutomation;
using AlraLio.Core.Contracts;
using AlraLio.Core.Common.Utils;

namespace AlraLio.Client.Contracts
{
    /// <summary>
    /// Serialized as a AlraLioActionBase subtype, so it must also be listed as a KnownType on the
    /// base class or the data contract serializer rejects it.
    /// </summary>
    [DataContract]
    [AlraLioAction("api/webautomationcypress",
    "Automação Web com Cypress",
    "Name",
    "Description"
    )]
    public class WebAutomationCypressAction : AlraLioActionBase
    {
        [DataMember]
        public WebAutomationCypressDto WebAutomationCypress { get; set; }
    }
}
