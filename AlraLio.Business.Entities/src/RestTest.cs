/*
 * REST request activity: an HTTP verb, a base URL plus resource, a timeout, and a request format.
 * URL, header, cookie and form-data parameters are each kept as one string, and the raw body and
 * content type are stored separately.
 */
using AlraLio.Common.Contracts;

namespace AlraLio.Business.Entities
{
    public class RestTest : ActivityEntityBase
    {
        public HttpVerbsEnum Verb { get; set; }
        public string BaseUrl { get; set; }
        public string Resource { get; set; }
        public int RestTimeout { get; set; }
        /// <summary>
        /// The authorization type sits beside four optional auth records. Each record links back to
        /// this test through its RestTest navigation.
        /// </summary>
        public HttpAuthorizationTypeEnum HttpAuthorizationType { get; set; }
        public RestRequestFormatEnum RequestFormat { get; set; }
        public string UrlParameters { get; set; }
        public string HeaderParameters { get; set; }
        public RequestBodyTypeEnum BodyType { get; set; }
        public string BodyFormDataParameters { get; set; }
        public string CookiesParameters { get; set; }
        public string BodyContentType { get; set; }
        public string BodyRawParam { get; set; }
        public virtual BasicAuth BasicAuth { get; set; }
        public virtual DigestAuth DigestAuth { get; set; }
        public virtual OAuth1 OAuth1 { get; set; }
        public virtual OAuth2 OAuth2 { get; set; }
    }
}
