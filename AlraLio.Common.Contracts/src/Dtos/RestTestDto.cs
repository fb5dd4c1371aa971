/*
 * REST request activity: verb, base URL, resource, timeout, auth type, request format, and body
 * and parameter settings. Name/value collections are arrays of KeyValuePair<string, string>. Each
 * auth scheme has its own DTO; only BasicAuthDto and OAuth1Dto hold credential fields, while
 * DigestAuthDto and OAuth2Dto carry only an id. These auth classes have no DataContract attribute,
 * so every public property of theirs is serialized.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace AlraLio.Common.Contracts.Dtos
{
    [DataContract]
    public class RestTestDto : ActivityEntityBaseDto
    {
        [DataMember(Order = 3)]
        public HttpVerbsEnum Verb { get; set; }

        [DataMember(Order = 3)]
        public string BaseUrl { get; set; }

        [DataMember(Order = 3)]
        public string Resource { get; set; }

        [DataMember(Order = 3)]
        public int RestTimeout { get; set; }

        [DataMember(Order = 3)]
        public HttpAuthorizationTypeEnum HttpAuthorizationType { get; set; }

        [DataMember(Order = 3)]
        public RestRequestFormatEnum RequestFormat { get; set; }

        /// <summary>
        /// Arrays allow duplicate keys, which a dictionary would forbid.
        /// </summary>
        [DataMember(Order = 3)]
        public KeyValuePair<string, string>[] UrlParameters { get; set; }

        [DataMember(Order = 3)]
        public KeyValuePair<string, string>[] HeaderParameters { get; set; }

        [DataMember(Order = 3)]
        public RequestBodyTypeEnum BodyType { get; set; }

        [DataMember(Order = 3)]
        public KeyValuePair<string, string>[] BodyFormDataParameters { get; set; }

        [DataMember(Order = 3)]
        public KeyValuePair<string, string>[] CookiesParameters { get; set; }

        [DataMember(Order = 3)]
        public string BodyContentType { get; set; }

        [DataMember(Order = 3)]
        public string BodyRawParam { get; set; }

        [DataMember(Order = 3)]
        public BasicAuthDto BasicAuth { get; set; }

        [DataMember(Order = 3)]
        public virtual DigestAuthDto DigestAuth { get; set; }

        [DataMember(Order = 3)]
        public virtual OAuth1Dto OAuth1 { get; set; }

        [DataMember(Order = 3)]
        public virtual OAuth2Dto OAuth2 { get; set; }
    }

    public class BasicAuthDto
    {
        public int BasicAuthId { get; set; }
        public string User { get; set; }
        public string Password { get; set; }
    }

    public class DigestAuthDto
    {
        public int DigestAuthId { get; set; }
    }

    public class OAuth1Dto
    {
        public int OAuth1Id { get; set; }
        public string CosumerKey { get; set; }
        public string ConsumerSecret { get; set; }
    }

    public class OAuth2Dto
    {
        public int OAuth2Id { get; set; }
    }
}
