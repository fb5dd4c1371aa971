using System.Runtime.Serialization;

namespace AlraLio.Common.Contracts.Dtos.WebAutomation
{
    /// <summary>
    /// Id is declared here as well as in the base class, so both take part in the contract and must
    /// stay consistent with each other.
    /// </summary>
    [DataContract]
    public class WebAutomationCypressOptionDto : ActivityEntityBaseDto
    {
        public WebAutomationCypressOptionDto()
        {
        }

        [DataMember(Order = 3)]
        public int Id { get; set; }

        [DataMember(Order = 3)]
        public string Key { get; set; }

        [DataMember(Order = 3)]
        public string Value { get; set; }
 
        [DataMember(Order = 3)]
        public int WebAutomationCypressId { get; set; }

        /// <summary>
        /// This points back to the parent, which lists its options, so it is not serialized; the
        /// parent is identified by WebAutomationCypressId.
        /// </summary>
        [IgnoreDataMember]
        public WebAutomationCypressDto WebAutomationCypress { get; set; }
    }
}
