/*
 * Holds an API base URL. Setting it rejects null or whitespace with InvalidOperationException and
 * stores the value without trailing slashes. It reads as null until set.
 */
using System;

namespace AlraLio.Core
{
    public class EndpointConfiguration
    {
        /// <summary>
        /// Obtém ou define a url base do endpoint da api do AlraLio.
        /// </summary>
        private string _endpoint;
        public string Endpoint {
            get {
                return this._endpoint;
            }
            set {
                ThrowIfEndpointIsNullOrWhiteSpace(value);
                this._endpoint = Normalize(value);
            }
        }

        private string Normalize(string endpoint) {
            // TrimEnd strips every trailing slash: "a/b//" becomes "a/b".
            return endpoint.TrimEnd('/');
        }

        private static void ThrowIfEndpointIsNullOrWhiteSpace(string endpoint) {
            if (String.IsNullOrWhiteSpace(endpoint)) {
                throw new InvalidOperationException("Endpoint precisa ser preenchido.");
            }
        }
    }
}
