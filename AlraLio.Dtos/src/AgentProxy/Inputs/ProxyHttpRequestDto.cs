/*
 * HostHttpRequestInput pairs a target server name with a ProxyHttpRequestDto. The request carries
 * the method and URL, headers, query and cookie pairs, an optional body with its media type, and
 * an authorization type with its parameters.
 */
using System;
using System.Collections.Generic;
using AlraLio.Dtos.Generics;

namespace AlraLio.Dtos.AgentProxy.Inputs
{
    public class HostHttpRequestInput
    {
        public string ServerName { get; set; }
        public ProxyHttpRequestDto Request { get; set; }
    }

    public class ProxyHttpRequestDto
    {

        public string Alias { get; set; }
        public string Method { get; set; }
        public string Url { get; set; }
        public string Description { get; set; }

        public ICollection<ProxyHttpRequestHeaderDto> Headers { get; set; }
        public ICollection<StringKeyValueDto> Query { get; set; }
        public ICollection<StringKeyValueDto> Cookies { get; set; }

        /// <summary>
        /// Null means no expected status code is given.
        /// </summary>
        public int? ExpectedResponseStatusCode { get; set; }

        public ProxyHttpRequestBodyDto Body { get; set; }
        public ProxyHttpAuthorizationDto Authorization { get; set; }

        /// <summary>
        /// Timeout is 30 unless the caller sets another value. The unit is not stated here.
        /// </summary>
        public int Timeout { get; set; } = 30;
    }

    public class ProxyHttpRequestBodyDto
    {
        public string MediaType { get; set; }
        public string Content { get; set; }
    }

    public class ProxyHttpRequestHeaderDto
    {
        public string Key { get; set; }
        /// <summary>
        /// One header key can carry several values.
        /// </summary>
        public ICollection<string> Values { get; set; }
    }

    public class ProxyHttpAuthorizationDto
    {
        public string Type { get; set; }
        public ICollection<StringKeyValueDto> Params { get; set; }
    }
}
