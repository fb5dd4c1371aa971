/*
 * Resource interfaces built on IResourceExchange that carry a REST test with its response data, a
 * database activity, an alias, or web-service settings with operation results grouped by key.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using AlraLio.Common.Contracts.Dtos;
using AlraLio.Core.Contracts;

namespace AlraLio.Common.Contracts
{
    public interface IRestTestResourceBase
    {
        /// <summary>
        /// Any use raises a compiler warning that directs callers to Content.
        /// </summary>
        [Obsolete("Propriedade obsoleta, utilize a propriedade Content")]
        [DataMember(Order = 3)]
        string TestResult { get; set; }

        [DataMember(Order = 3)]
        string Content { get; set; }

        [DataMember(Order = 3)]
        System.Net.HttpStatusCode HttpStatusCode { get; set; }

        [DataMember(Order = 3)]
        System.Net.CookieContainer CookieContainer { get; set; }

        [DataMember(Order = 3)]
        IEnumerable<HeaderParam> Headers { get; set; }
    }

    /// <summary>
    /// Combines the response members of IRestTestResourceBase with the exchange contract and adds
    /// the RestTestDto itself.
    /// </summary>
    public interface IRestTestResource : IRestTestResourceBase, IResourceExchange
    {
        [DataMember(Order = 3)]
        RestTestDto RestTest { get; set; }
    }

    public interface IDbResource:IResourceExchange
    {
        [DataMember(Order = 3)]
        DataBaseActivityDto DataBase { get; set; }
    }

    public interface IAliasResource:IResourceExchange
    {
        [DataMember(Order = 3)]
        AliasDto Alias { get; set; }
    }

    public interface IWebServicesResource : IResourceExchange
    {
        WebServicesDto WebServices { get; set; }

        /// <summary>
        /// Maps each string key to a list of WebServiceOperationResult entries; neither this member
        /// nor WebServices has a DataMember attribute, unlike the members above.
        /// </summary>
        System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<WebServiceOperationResult>> OperationResults { get; set; }
    }
}
