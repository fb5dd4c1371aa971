/*
 * Holds one web-service call's outcome, including the HttpWebResponse object itself and the
 * response text.
 */
using System.Net;

namespace AlraLio.Common.Contracts
{
    public class WebServiceOperationResult
    {
        public string Operation { get; set; }
        public bool HasError { get; set; }
        public string LogErrors { get; set; }
        public HttpWebResponse Response { get; set; }
        public string ResponseStream { get; set; }
    }
}
