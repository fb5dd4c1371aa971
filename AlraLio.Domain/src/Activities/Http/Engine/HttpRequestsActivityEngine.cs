/*
 * Runs an HTTP requests activity: environment variables are first substituted into each request's
 * URL, description, basic credentials, headers, body, query and cookies, then the requests are
 * sent in list order through the injected handler. Each request may gain an Authorization header,
 * and its outcome is recorded as a numbered stage, an optional status-code test and a named
 * response resource. A failing request is handled by the activity's OnRequestFail setting, which
 * logs, alerts, or fails the run and stops it. The status is set completed at the end unless it
 * was marked failed.
 */
using System;
using System.Linq;
using AlraLio.Domain.Activities.Http.Entities;
using AlraLio.Domain.Activities.ValueObjects;
using AlraLio.Engine.Activities;
using AlraLio.Engine.Activities.ActivityTests;
using AlraLio.Engine.Http;

namespace AlraLio.Domain.Activities.Http.Engine
{
    public partial class HttpRequestsActivityEngine : IActivityEngine<HttpRequestsActivity>
    {
        private readonly IHttpRequestHandler _handler;

        public HttpRequestsActivityEngine(IHttpRequestHandler handler)
        {
            _handler = handler ?? throw new ArgumentNullException(nameof(handler));
        }

        public void Execute(IActivityContext<HttpRequestsActivity> context)
        {
            context.Status.Configure(status => status.TotalSteps = context.Activity.Requests.Count);
            // Substitution runs once for all requests before any is sent, so the Authorization
            // header built below already uses substituted credentials.
            SetEnvironmentVariables(context);

            // Stage numbers start at 1 and grow by one per request whether it succeeds or fails:
            // with three requests where the second fails under Log, stages 1, 2 and 3 are
            // recorded.
            int stage = 1;
            foreach (HttpRequestMessage request in context.Activity.Requests)
            {

                // Label used in stages, tests and resources: the alias, or else the upper-cased
                // method, a space and the URL.
                var description = request.Alias ?? 
                    request.Method.ToString().ToUpper() + ' ' + request.Url;

                // Checked before the try block, so cancellation leaves Execute instead of being
                // handled as a request failure.
                context.CancellationToken.ThrowIfCancellationRequested();

                try
                {
                    if (request.Authorization != null)
                    {
                        if (request.Headers == null)
                        {
                            request.Headers = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.IEnumerable<string>>();
                        }

                        // If the headers already contain an Authorization key, Add throws and the
                        // request is handled as failed below.
                        request.Headers.Add("Authorization", new string[] { request.Authorization.GetAuthoririzationHeader() });
                    }

                    IHttpResponseResource response = _handler.Execute(request);

                    context.Status.AddStage(stage++, $"Requisição \"{description}\" concluída com status {response.StatusCode}");

                    // A test is recorded only when an expected status is set; the response is kept
                    // as a resource whatever its status.
                    if (request.ExpectedResponseStatusCode.HasValue)
                    {
                        context.Tests.Add(
                            isSuccess: request.ExpectedResponseStatusCode == response.StatusCode,
                            message: $"Requisição \"{description}\" esperava o status {request.ExpectedResponseStatusCode}");
                    }

                    context.Resources.Add(response, description);
                }
                catch (Exception ex)
                {
                    string message = ex.Message;

                    // When IsServerNotFound accepts the exception, its message is replaced with a
                    // fixed host-not-found text.
                    if (IsServerNotFound(ex))
                    {
                        message = "Host/Servidor não encontrado";
                    }

                    // BehaviorToContinue returns false only for Error, which has already marked
                    // the status failed, so the remaining requests are skipped.
                    if (!BehaviorToContinue(context, $"Requisição \"{description}\" falhou. { message }", stage++))
                    {
                        break;
                    }
                }
            }

            // A run stopped by Error stays failed; otherwise, including runs whose failures were
            // only logged or alerted, it ends completed.
            if (!context.Status.IsFailed)
                context.Status.SetCompleted();
        }

        private static void SetEnvironmentVariables(IActivityContext<HttpRequestsActivity> context)
        {
            context.Activity.Requests.IfNotNullOrEmptyForEach(r =>
            {
                r.Url = context.SetEnviromentVariables(r.Url);
                ReplaceDescriptionIfNotNullOrWhiteSpace(context, r);
                ReplaceRequestAuthorizationIfNecessary(context, r);
                ReplaceRequestHeadersIfNecessary(context, r);
                ReplaceBodyContentIfNotNullOrWhiteSpace(context, r);
                ReplaceRequestQueriesIfNecessary(context, r);
                ReplaceCookiesIfNecessary(context, r);
            });
        }

        private static void ReplaceDescriptionIfNotNullOrWhiteSpace(IActivityContext<HttpRequestsActivity> context, HttpRequestMessage r)
        {
            if (!string.IsNullOrWhiteSpace(r.Description))
            {
                r.Description = context.SetEnviromentVariables(r.Description);
            }
        }

        private static void ReplaceRequestAuthorizationIfNecessary(IActivityContext<HttpRequestsActivity> context, HttpRequestMessage request)
        {
            if (request.Authorization != null)
            {
                // Only basic credentials are substituted; other authorization types are left as
                // they are.
                if(request.Authorization is ValueObjects.BasicAuthorizationParameters basic)
                {
                    basic.Username = context.SetEnviromentVariables(basic.Username);
                    basic.Password = context.SetEnviromentVariables(basic.Password);
                }
            }
        }

        /// <summary>
        /// Always replaces Headers with a new dictionary, empty when there were none; keys and
        /// every value are substituted, and Add throws if two keys become equal after substitution,
        /// which happens before the request loop and so is not handled by OnRequestFail.
        /// </summary>
        private static void ReplaceRequestHeadersIfNecessary(IActivityContext<HttpRequestsActivity> context, HttpRequestMessage request)
        {
            var newHeaders = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.IEnumerable<string>>();

            request.Headers.IfNotNullOrEmptyForEach(h =>
            {
                var headerValues = new System.Collections.Generic.List<string>();
                h.Value.IfNotNullOrEmptyForEach(headerValue => 
                    headerValues.Add(context.SetEnviromentVariables(headerValue)));

                newHeaders.Add(context.SetEnviromentVariables(h.Key), headerValues);
            });

            request.Headers = newHeaders;
        }

        private static void ReplaceBodyContentIfNotNullOrWhiteSpace(IActivityContext<HttpRequestsActivity> context, HttpRequestMessage r)
        {
            if (r.Body != null && !string.IsNullOrWhiteSpace(r.Body.Content))
            {
                r.Body.Content = context.SetEnviromentVariables(r.Body.Content);
            }
        }

        private static void ReplaceRequestQueriesIfNecessary(IActivityContext<HttpRequestsActivity> context, HttpRequestMessage request)
        {
            var newQueries = new System.Collections.Generic.Dictionary<string, string>();

            // Blank or whitespace values become null instead of being substituted; keys are always
            // substituted.
            request.Query.IfNotNullOrEmptyForEach(q =>
            {
                var queryValue = string.IsNullOrWhiteSpace(q.Value) ? null : context.SetEnviromentVariables(q.Value);
                newQueries.Add(context.SetEnviromentVariables(q.Key), queryValue);
            });

            request.Query = newQueries;
        }

        private static void ReplaceCookiesIfNecessary(IActivityContext<HttpRequestsActivity> context, HttpRequestMessage request)
        {
            var newCookies = new System.Collections.Generic.Dictionary<string, string>();

            // Same rule as queries: blank values are stored as null, and a fresh dictionary always
            // replaces Cookies.
            request.Cookies.IfNotNullOrEmptyForEach(c =>
            {
                var queryValue = string.IsNullOrWhiteSpace(c.Value) ? null : context.SetEnviromentVariables(c.Value);
                newCookies.Add(context.SetEnviromentVariables(c.Key) , queryValue);
            });

            request.Cookies = newCookies;
        }

        private static bool BehaviorToContinue(IActivityContext<HttpRequestsActivity> context, string message, int stage)
        {
            // Unknown behaviors throw NotImplementedException; since this runs inside the catch
            // block, that exception leaves Execute.
            switch (context.Activity.OnRequestFail)
            {
                case ActivityConditionalBehaviorBasic.Log:
                    context.Status.AddStage(stage, message);
                    return true;

                case ActivityConditionalBehaviorBasic.Alert:
                    context.Status.AddAlert(stage, message);
                    return true;

                case ActivityConditionalBehaviorBasic.Error:
                    context.Status.SetFailed(message);
                    return false;

                default:
                    throw new NotImplementedException("Comportamento não implementado");
            }
        }
    }
}
