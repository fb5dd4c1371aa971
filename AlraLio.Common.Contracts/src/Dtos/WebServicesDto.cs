/*
 * Web-service activity data: a Uri, the WebServiceValidation entries listed for it, and
 * user/domain settings in Properties.
 */
using System;
using System.Runtime.Serialization;

namespace AlraLio.Common.Contracts.Dtos
{
    [DataContract]
    public class WebServicesDto : ActivityEntityBaseDto
    {
        [DataMember(Order = 3)]
        public string Uri { get; set; }

        [DataMember(Order = 3)]
        public WebServiceValidation[] ServicesValidation { get; set; }

        [DataMember(Order = 3)]
        public WebServicePropertiesDto Properties{ get; set; }
    }
}
