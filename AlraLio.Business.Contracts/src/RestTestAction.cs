/*
 * Runs one HTTP request described by a RestTestDto and turns the response into a TestResult.
 * DoWork may reuse the cookie container of an earlier REST action and reports progress at 25 and
 * 50 percent. It then calls ExecuteRestTest, which builds parameters and authentication from the
 * DTO and dispatches on the verb to the REST engine. The response's content, status code, cookies
 * and headers are copied into this action's properties. Because the class is itself an
 * IRestTestResource, a later REST action can pick up its cookie container and continue the
 * session.
 */
namespace AlraLio.Business.Contracts
{
    using System;
    using System.Collections.Generic;  
    using System.Linq;
    using System.Net;
    using System.Runtime.Serialization;
    using System.Threading;

    using global::AlraLio.Common.Contracts;
    using global::AlraLio.Common.Contracts.Dtos;
    
    using Core.Contracts;
    
    using Engine.Common;
    using  global::AlraLio.Common.Contracts.Extensions;
    using Business.Contracts.DataContracts.InternalJsonParams;

    [DataContract]
    public class RestTestAction : AlraLioActionBase, IRestTestResource
    {
        /// <summary>
        /// Caps, in characters, the response body placed in the result. Longer bodies are cut to
        /// this length and "..." is appended, so the result holds at most 600003 characters.
        /// </summary>
        private const int MaxContentSize = 600000;

        [DataMember]
        public RestTestDto RestTest { get; set; }

        [DataMember]
        public string TestResult { get; set; }

        [DataMember]
        public string Content { get; set; }

        [DataMember]
        public HttpStatusCode HttpStatusCode { get; set; }

        public CookieContainer CookieContainer { get; set; }

        public IEnumerable<HeaderParam> Headers { get; set; }

        public override TestResult DoWork(IEnumerable<IResourceExchange> resourceExchange, CancellationToken cancellationToken)
        {
            var restTestEngine = this.alraLioEngineFactory.GetBusinessEngine<IRestTestEngine>();
            var jsonResource = this.GetJsonResource(resourceExchange);
            // The request reuses the cookie container of the last IRestTestResource in the
            // exchange only when a JSON resource asks for it. These lines run before the try, so
            // an exception here, such as Last finding no match, leaves DoWork instead of becoming
            // a Failed result.
            if (jsonResource != null && jsonResource.UseResourceCookieContainer)
                this.CookieContainer = this.GetRestRestTestResource(resourceExchange).CookieContainer;
   
            try
            {
                this.OnActivityCompletion(new ActivityCompletionEventArgs(25));
                this.OnActivityStatus(new ActivityStatusEventArgs("Executando requisição REST..."));

                var rest = this.ExecuteRestTest(this.RestTest, restTestEngine, this.CookieContainer);

                // The properties keep the full response body; only the copy in the result below is
                // truncated.
                this.Content = rest.Content;
                this.HttpStatusCode = rest.HttpStatusCode;
                // Replaces the stored container with the one returned by the response, which later
                // actions may reuse.
                this.CookieContainer = rest.CookieContainer;
                this.Headers = rest.Headers;

                this.OnActivityCompletion(new ActivityCompletionEventArgs(50));
                this.OnActivityStatus(new ActivityStatusEventArgs("Executando validação da requisição..."));

                if (rest.Content != null && rest.Content.Length > MaxContentSize)
                    rest.Content = rest.Content.Substring(0, MaxContentSize) + "...";

                var result = new TestResult(TestStatusEnum.Success, this.Id, this.RestTest.Name, "Requisição efetuada.")
                                 {
                                     ResultMember = new RestTestResultMember
                                                        {
                                                            TestResult = rest.Content,
                                                            StatusCode = rest.HttpStatusCode == 0 ? HttpStatusCode.NotFound : rest.HttpStatusCode
                                                        },
                                     ActivityType = this.GetType().Name
                                 };

                return result;
            }
            catch (Exception ex)
            {
                // ex.ToString includes the exception type and stack trace, not only the message as
                // the other actions report.
                return new TestResult(TestStatusEnum.Failed, this.Id, this.RestTest.Name, ex.ToString())
                               {
                                   ActivityType = this.GetType().Name
                               };
            }
        }

        /// <summary>
        /// Returns the parameters of the first IJsonResource in the exchange, or null when there is
        /// none.
        /// </summary>
        private RestTestJsonParams GetJsonResource(IEnumerable<IResourceExchange> resourceExchange)
        {
            var iJsonResource = resourceExchange.FirstOrDefault(r => r is IJsonResource);

            if (iJsonResource == null)
                return null;

            var param = ((IJsonResource)iJsonResource).GetResource<RestTestJsonParams>();

            return param;
        }

        private IRestTestResource GetRestRestTestResource(IEnumerable<IResourceExchange> resourceExchange)
        {
            var restResource = (IRestTestResource)resourceExchange.Last(r => r is IRestTestResource);

            return restResource;
        }

        /// <summary>
        /// Collects the URL, header, body and cookie parameters plus the current cookie container,
        /// builds the authentication object, then calls the engine method that matches the verb.
        /// Every branch passes the same arguments. An unlisted verb throws NotSupportedException,
        /// which DoWork reports as Failed.
        /// </summary>
        private IRestTestResourceBase ExecuteRestTest(RestTestDto restTest, IRestTestEngine restTestEngine, CookieContainer cookieContainer)
        {
            var urlParams = RestParameters.GetParams(restTest.UrlParameters);
            var headerParams = RestParameters.GetParams(restTest.HeaderParameters);
            var formDataParams = RestParameters.GetParams(restTest.BodyFormDataParameters);
            var bodyParams = this.GetBodyParams(restTest);
            var cookieParams = RestParameters.GetParams(restTest.CookiesParameters);

            var restParams = new RestTestParameters
                                 {
                                     BodyParameters = bodyParams,
                                     CookiesParameters = cookieParams,
                                     HeaderParameters = headerParams,
                                     UrlParameters = urlParams,
                                     CookieContainer = cookieContainer
                                 };

            var restAuth = this.GetAuth(restTest);
            IRestTestResourceBase restResult = null;

            switch (restTest.Verb)
            {
                case HttpVerbsEnum.Get:
                    restResult = restTestEngine.Get(restTest.BaseUrl, restTest.Resource, restTest.RequestFormat, restAuth, restParams, restTest.RestTimeout);
                    break;
                case HttpVerbsEnum.Post:
                    restResult = restTestEngine.Post(restTest.BaseUrl, restTest.Resource, restTest.RequestFormat, restAuth, restParams, restTest.RestTimeout);
                    break;
                case HttpVerbsEnum.Put:
                    restResult = restTestEngine.Put(restTest.BaseUrl, restTest.Resource, restTest.RequestFormat, restAuth, restParams, restTest.RestTimeout);
                    break;
                case HttpVerbsEnum.Delete:
                    restResult = restTestEngine.Delete(restTest.BaseUrl, restTest.Resource, restTest.RequestFormat, restAuth, restParams, restTest.RestTimeout);
                    break;
                case HttpVerbsEnum.Head:
                    restResult = restTestEngine.Head(restTest.BaseUrl, restTest.Resource, restTest.RequestFormat, restAuth, restParams, restTest.RestTimeout);
                    break;
                case HttpVerbsEnum.Patch:
                    restResult = restTestEngine.Patch(restTest.BaseUrl, restTest.Resource, restTest.RequestFormat, restAuth, restParams, restTest.RestTimeout);
                    break;
                case HttpVerbsEnum.Options:
                    restResult = restTestEngine.Options(restTest.BaseUrl, restTest.Resource, restTest.RequestFormat, restAuth, restParams, restTest.RestTimeout);
                    break;
                default:
                    throw new NotSupportedException("Verbo não suportado.");
            }

            return restResult;
        }

        /// <summary>
        /// Carries both the form-data parameters and the raw body, with its content type, in one
        /// object.
        /// </summary>
        private BodyParameters GetBodyParams(RestTestDto restTest)
        {
            var bodyParams = new BodyParameters
                                 {
                                     FormData = RestParameters.GetParams(restTest.BodyFormDataParameters),
                                     Raw = restTest.BodyRawParam,
                                     ContentType = restTest.BodyContentType
                                 };

            return bodyParams;
        }

        /// <summary>
        /// Maps the DTO's authorization type to an auth object. Only Basic and OAuth1 take
        /// credentials from the DTO, so their sub-objects must be set for those types; Digest and
        /// OAuth2 are built without any. An unknown type throws NotSupportedException.
        /// </summary>
        private RestAuth GetAuth(RestTestDto restTest)
        {
            switch (restTest.HttpAuthorizationType)
            {
                case HttpAuthorizationTypeEnum.Nenhum:
                    return new NoAuth();
                case HttpAuthorizationTypeEnum.Basic:
                    return new BasicAuth(restTest.BasicAuth.User, restTest.BasicAuth.Password);
                case HttpAuthorizationTypeEnum.Digest:
                    return new DigestAuth();
                case HttpAuthorizationTypeEnum.OAuth1:
                    return new OAuth1(restTest.OAuth1.CosumerKey, restTest.OAuth1.ConsumerSecret);
                case HttpAuthorizationTypeEnum.OAuth2:
                    return new OAuth2();
                default:
                    throw new NotSupportedException("Tipo de Autenticação nao suportada.");
            }
        }
    }
}
