/*
 * Outcome of calling one web service operation: its name, an error flag with logged errors, and
 * the HTTP response with its body text.
 */
using System.Net;

namespace AlraLio.Engine.Common
{
	public class OperationResult
	{
        public string Operation { get; set; }
		public bool HasError { get; set; }
		public string LogErrors { get; set; }

        public HttpWebResponse Response { get; set; }

        public string ResponseStream { get; set; }
    }
}
