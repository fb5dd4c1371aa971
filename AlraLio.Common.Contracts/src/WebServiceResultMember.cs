/*
 * Web service test result with its text and the HTTP status code.
 */
using System.Net;
using System.Runtime.Serialization;

namespace AlraLio.Common.Contracts
{
    [DataContract]
    public class WebServiceResultMember : SpecificResultMember
    {
        [DataMember(Order = 3)]
        public string TestResult { get; set; }

        [DataMember(Order = 3)]
        public HttpStatusCode StatusCode { get; set; }
    }
}
