/*
 * Declares a REST client for tests with methods for GET, POST, PUT, DELETE, HEAD, PATCH and
 * OPTIONS. Each verb has two overloads, one without and one with an int timeout. All of them take
 * a base URL, resource, request format, a RestAuth and an IRestTestParameters bundle, and return
 * an IRestTestResourceBase.
 */
using AlraLio.Common.Contracts;
using AlraLio.Core.Contracts;

namespace AlraLio.Engine.Common
{
    public interface IRestTestEngine: IAlraLioEngine
    {
        /// <summary>
        /// restAuthorization is one of the RestAuth subclasses; its HttpAuthorizationType tells an
        /// implementation which scheme it was given, and NoAuth reports the Nenhum type.
        /// </summary>
        IRestTestResourceBase Get(string baseUrl, string resource, RestRequestFormatEnum requestFormat, RestAuth restAuthorization,
            IRestTestParameters restTestParameters);

        /// <summary>
        /// restTestParameters bundles the body, URL, header and cookie parameters plus a
        /// CookieContainer; every verb, including HEAD and OPTIONS, takes the same bundle.
        /// </summary>
        IRestTestResourceBase Post(string baseUrl, string resource, RestRequestFormatEnum requestFormat, RestAuth restAuthorization,
            IRestTestParameters restTestParameters);

        IRestTestResourceBase Put(string baseUrl, string resource, RestRequestFormatEnum requestFormat, RestAuth restAuthorization,
            IRestTestParameters restTestParameters);

        IRestTestResourceBase Delete(string baseUrl, string resource, RestRequestFormatEnum requestFormat, RestAuth restAuthorization,
            IRestTestParameters restTestParameters);

        IRestTestResourceBase Head(string baseUrl, string resource, RestRequestFormatEnum requestFormat, RestAuth restAuthorization,
            IRestTestParameters restTestParameters);

        IRestTestResourceBase Patch(string baseUrl, string resource, RestRequestFormatEnum requestFormat, RestAuth restAuthorization,
            IRestTestParameters restTestParameters);

        IRestTestResourceBase Options(string baseUrl, string resource, RestRequestFormatEnum requestFormat, RestAuth restAuthorization,
            IRestTestParameters restTestParameters);

        /// <summary>
        /// The seven timeout overloads repeat the first seven exactly, with one int appended; this
        /// interface does not fix the unit of that timeout.
        /// </summary>
        IRestTestResourceBase Get(string baseUrl, string resource, RestRequestFormatEnum requestFormat, RestAuth restAuthorization,
            IRestTestParameters restTestParameters, int timeout);

        IRestTestResourceBase Post(string baseUrl, string resource, RestRequestFormatEnum requestFormat, RestAuth restAuthorization,
            IRestTestParameters restTestParameters, int timeout);

        IRestTestResourceBase Put(string baseUrl, string resource, RestRequestFormatEnum requestFormat, RestAuth restAuthorization,
            IRestTestParameters restTestParameters, int timeout);

        IRestTestResourceBase Delete(string baseUrl, string resource, RestRequestFormatEnum requestFormat, RestAuth restAuthorization,
            IRestTestParameters restTestParameters, int timeout);

        IRestTestResourceBase Head(string baseUrl, string resource, RestRequestFormatEnum requestFormat, RestAuth restAuthorization,
            IRestTestParameters restTestParameters, int timeout);

        IRestTestResourceBase Patch(string baseUrl, string resource, RestRequestFormatEnum requestFormat, RestAuth restAuthorization,
            IRestTestParameters restTestParameters, int timeout);

        IRestTestResourceBase Options(string baseUrl, string resource, RestRequestFormatEnum requestFormat, RestAuth restAuthorization,
            IRestTestParameters restTestParameters, int timeout);
    }
}
