// Stand-in for the ITfoxtec.Identity.Saml2.MvcCore package (not served here): the one member
// AlraLio.Host calls (Auth/Saml2AuthResolver, Auth/Saml2Extensions), turning ASP.NET Core's
// request into ITfoxtec's generic request so Saml2PostBinding/Saml2RedirectBinding can read it.
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using Microsoft.Extensions.Primitives;

namespace ITfoxtec.Identity.Saml2.MvcCore
{
    public static class HttpRequestExtensions
    {
        /// <summary>
        /// Method, query and (for a form post, e.g. the POST binding's SAMLResponse) the form fields;
        /// any other body (e.g. a SOAP artifact message) is read as text.
        /// </summary>
        public static Http.HttpRequest ToGenericHttpRequest(this Microsoft.AspNetCore.Http.HttpRequest request)
        {
            var genericRequest = new Http.HttpRequest
            {
                Method = request.Method,
                QueryString = request.QueryString.Value,
                Query = ToNameValueCollection(request.Query),
            };
            if (request.HasFormContentType)
                genericRequest.Form = ToNameValueCollection(request.Form);
            else if (request.ContentLength > 0 || request.Headers.TransferEncoding.Count > 0)
                genericRequest.Body = new StreamReader(request.Body).ReadToEndAsync().GetAwaiter().GetResult();
            return genericRequest;
        }

        private static NameValueCollection ToNameValueCollection(IEnumerable<KeyValuePair<string, StringValues>> items)
        {
            var collection = new NameValueCollection();
            foreach (var item in items)
                foreach (var value in item.Value)
                    collection.Add(item.Key, value);
            return collection;
        }
    }
}
