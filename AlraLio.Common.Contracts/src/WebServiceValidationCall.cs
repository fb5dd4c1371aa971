/*
 * Records the result of validating a web service. A subclass for a single operation call sets its
 * own validation type and adds the operation name, the response body and the HTTP status.
 */
using System.Net;
using System.Runtime.Serialization;
using AlraLio.Core.ServiceModel;

namespace AlraLio.Common.Contracts
{
    [DataContract]
    [KnownType(typeof(WebServiceOperationValidationCall))]
    public class WebServiceValidationCall : DataContractBase
    {
        [DataMember(Order = 3)]
        public bool HasErrors { get; set; }

        [DataMember(Order = 3)]
        public WebServiceValidationTypeEnum ValidationType { get; set; }

        [DataMember(Order = 3)]
        public string Log { get; set; }
    }

    [DataContract]
    public class WebServiceOperationValidationCall : WebServiceValidationCall
    {
        /// <summary>
        /// Presets ValidationType so callers do not have to set it; a later assignment can still
        /// change it.
        /// </summary>
        public WebServiceOperationValidationCall()
        {
            ValidationType = WebServiceValidationTypeEnum.OperationCall;
        }

        [DataMember(Order = 3)]
        public string Operation { get; set; }

        [DataMember(Order = 3)]
        public string ResponseStream { get; set; }

        [DataMember(Order = 3)]
        public HttpStatusCode HttpStatusCode { get; set; }
    }
}
