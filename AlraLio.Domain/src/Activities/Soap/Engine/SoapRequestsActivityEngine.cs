/*
 * Runs a SOAP requests activity in two passes. First it substitutes environment variables into
 * each request's text fields in place. Then it sends the requests one by one through the injected
 * handler, recording for each a status stage, an optional status-code test and the response as a
 * context resource. Cancellation is checked before substitution and again before each request.
 * Failures matched by the exception filter go to BehaviorToContinue, which reads the activity's
 * OnRequestFail setting to log, alert, or fail and stop.
 */
using System;
using System.Linq;

using AlraLio.Domain.Activities.Soap.Entities;
using AlraLio.Domain.Activities.Soap.ValueObjects;
using AlraLio.Domain.Activities.ValueObjects;
using AlraLio.Engine.Activities;
using AlraLio.Engine.Activities.ActivityTests;
using AlraLio.Engine.Http;
using AlraLio.Engine.Soap;
using AlraLio.Engine.Soap.Http;

namespace AlraLio.Domain.Activities.Soap.Engine
{
    public partial class SoapRequestsActivityEngine : IActivityEngine<SoapRequestsActivity>
    {
        private readonly ISoapRequestHandler _engine;

        public SoapRequestsActivityEngine(ISoapRequestHandler engine)
        {
            _engine = engine ?? throw new ArgumentNullException(nameof(engine));
        }

        /// <summary>
        /// Stage numbers advance once per request, whether it succeeds or fails. For example, with
        /// three requests where the second throws and OnRequestFail is Log, the stages are 1
        /// (success), 2 (failure message) and 3 (third request).
        /// </summary>
        public void Execute(IActivityContext<SoapRequestsActivity> context)
        {
            context.CancellationToken.ThrowIfCancellationRequested();
            SetEnvironmentVariables(context);

            var stage = 1;

            foreach (var item in context.Activity.Requests)
            {
                context.CancellationToken.ThrowIfCancellationRequested();

                try
                {
                    context.Status.AddStage(stage, $"Executando requisição SOAP no Endpoint {item.Endpoint}");

                    var response = _engine.Execute(item);

                    // The handler's response must implement IHttpSoapResponseResource for the
                    // status code to be read.
                    var statusCode = ((IHttpSoapResponseResource)response).StatusCode;

                    context.Status.AddStage(stage, $"Requisiçao realizada. Status Code: " + $"{statusCode}. Resposta: {response.Document}");

                    // A status-code test is recorded only when an expected code was configured.
                    // The nullable comparison is true only when the two codes are equal.
                    if (item.ExpectedResponseStatusCode.HasValue)
                    {
                        context.Tests.Add(item.ExpectedResponseStatusCode == statusCode, $"A requisição no endpoint \"{item.Endpoint}\" esperava o retorno com status {item.ExpectedResponseStatusCode} e foi retornado o status {statusCode}");
                    }

                    context.Resources.Add(response);
                    stage++;
                }
                catch (Exception e) when (IsServerNotFound(e) || e is HttpRequestTimeoutException || e is System.Net.Http.HttpRequestException)
                {
                    // Reached only for exceptions matched by the filter above; any other exception
                    // leaves Execute without being caught here. A server-not-found error replaces
                    // the exception text with a fixed message.
                    var message = e.Message;

                    if (IsServerNotFound(e)) message = "Host/Servidor não encontrado";

                    // The post-increment passes the failing request's stage and then advances the
                    // counter. When BehaviorToContinue returns false, the status has already been
                    // set to failed and the original exception is rethrown.
                    if (!BehaviorToContinue(context, "Requisição falhou. " + message, stage++))
                        throw;
                }
            }

            context.Status.SetCompleted("Requisições concluídas");
        }

        /// <summary>
        /// Overwrites fields on the activity's own requests, so the substituted values stay on the
        /// activity after execution. For each request, Endpoint and Envelope are passed through
        /// substitution unconditionally. The other fields are replaced only when they hold
        /// non-whitespace text.
        /// </summary>
        private static void SetEnvironmentVariables(IActivityContext<SoapRequestsActivity> context)
        {
            context.Activity.Requests.IfNotNullOrEmptyForEach(r =>
            {
                r.Endpoint = context.SetEnviromentVariables(r.Endpoint);
                r.Message.Envelope = context.SetEnviromentVariables(r.Message.Envelope);
                ReplaceWsdlIfNotNullOrWhiteSpace(context, r);
                ReplaceDescriptionIfNotNullOrWhiteSpace(context, r);
                ReplaceActionIfNotNullOrWhiteSpace(context, r);
                ReplaceUsernameIfNotNullOrWhiteSpace(context, r);
                ReplacePasswordIfNotNullOrWhiteSpace(context, r);
                ReplaceDomainIfNotNullOrWhiteSpace(context, r);
            });
        }

        private static void ReplaceWsdlIfNotNullOrWhiteSpace(IActivityContext<SoapRequestsActivity> context, SoapRequest r)
        {
            if (!string.IsNullOrWhiteSpace(r.Wsdl)) r.Wsdl = context.SetEnviromentVariables(r.Wsdl);
        }

        private static void ReplaceDescriptionIfNotNullOrWhiteSpace(IActivityContext<SoapRequestsActivity> context, SoapRequest r)
        {
            if (!string.IsNullOrWhiteSpace(r.Description)) r.Description = context.SetEnviromentVariables(r.Description);
        }

        private static void ReplaceActionIfNotNullOrWhiteSpace(IActivityContext<SoapRequestsActivity> context, SoapRequest r)
        {
            if (!string.IsNullOrWhiteSpace(r.Message.Action)) r.Message.Action = context.SetEnviromentVariables(r.Message.Action);
        }

        private static void ReplaceUsernameIfNotNullOrWhiteSpace(IActivityContext<SoapRequestsActivity> context, SoapRequest r)
        {
            if (!string.IsNullOrWhiteSpace(r.Username)) r.Username = context.SetEnviromentVariables(r.Username);
        }

        private static void ReplacePasswordIfNotNullOrWhiteSpace(IActivityContext<SoapRequestsActivity> context, SoapRequest r)
        {
            if (!string.IsNullOrWhiteSpace(r.Password)) r.Password = context.SetEnviromentVariables(r.Password);
        }

        private static void ReplaceDomainIfNotNullOrWhiteSpace(IActivityContext<SoapRequestsActivity> context, SoapRequest r)
        {
            if (!string.IsNullOrWhiteSpace(r.Domain)) r.Domain = context.SetEnviromentVariables(r.Domain);
        }

        /// <summary>
        /// Returns true when the loop should go on to the next request. Log adds a normal stage and
        /// Alert adds an alert at that stage. Error sets the whole status failed and returns false.
        /// Any other OnRequestFail value throws NotImplementedException.
        /// </summary>
        private static bool BehaviorToContinue(IActivityContext<SoapRequestsActivity> context, string message, int stage)
        {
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
