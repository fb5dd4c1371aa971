/*
 * User, password and domain fields keyed by WebServicePropertiesId; all members share Order 3, so
 * they serialize alphabetically: Domain, Password, User, WebServicePropertiesId.
 */
using System.Runtime.Serialization;

namespace AlraLio.Common.Contracts.Dtos
{
    [DataContract]
    public class WebServicePropertiesDto
    {
        [DataMember(Order = 3)]
        public int WebServicePropertiesId { get; set; }

        [DataMember(Order = 3)]
        public string User { get; set; }

        [DataMember(Order = 3)]
        public string Password { get; set; }

        [DataMember(Order = 3)]
        public string Domain { get; set; }
    }
}
