/*
 * Exposes two GraphQL query fields that send requests on the caller's behalf. "httpRequest" wraps
 * the single HTTP request from its argument in a one-request activity, runs it through the
 * activity executor, and returns the last HTTP response the run recorded. It throws when the run
 * recorded none. "soapRequest" works like the mutation of the same name: it calls the SOAP handler
 * directly and turns failures into field errors. All dependencies are required at construction and
 * shared by both resolvers.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using GraphQL;
using GraphQL.Types;
using AlraLio.Agent.Services.Proxies.Http.Type;
using AlraLio.Agent.Services.Proxies.Soap.Input;
using AlraLio.Agent.Services.Proxies.Soap.Type;
using AlraLio.Core.Domain.Factories;
using AlraLio.Dtos.Activities.Http;
using AlraLio.Dtos.Generics;
using AlraLio.Domain.Activities.Http.Builders;
using AlraLio.Domain.Activities.Http.Entities;
using AlraLio.Domain.Activities.Http.ValueObjects;
using AlraLio.Domain.Activities.ValueObjects;
using AlraLio.Engine.Activities;
using AlraLio.Engine.Activities.Environments;
using AlraLio.Engine.Activities.Servers;
using AlraLio.Engine.Http;
using AlraLio.Engine.Soap;
using AlraLio.Engine.Soap.Http;
using AlraLio.Providers.GraphQL.Mapper.Activities.Http.Helpers;

namespace AlraLio.Agent.Services.Proxies
{
    public class ProxiesQuery : ObjectGraphType
    {
        private readonly IHttpRequestHandler _httpRequestHandler;
        private readonly IHttpSoapRequestHandler _httpSoapRequestHandler;
        /// <summary>
        /// Supplies a fresh activity builder for each HTTP request, so no builder state carries
        /// over between calls.
        /// </summary>
        private readonly IFactory<HttpRequestsActivity, HttpRequestsActivityBuilder> _factory;
        private readonly IActivityExecutor _executor;

        public ProxiesQuery(IHttpRequestHandler httpRequestHandler, IHttpSoapRequestHandler httpSoapRequestHandler, IFactory<HttpRequestsActivity, HttpRequestsActivityBuilder> factory, IActivityExecutor executor)
        {
            _httpRequestHandler = httpRequestHandler ?? throw new ArgumentNullException(nameof(httpRequestHandler));
            _httpSoapRequestHandler = httpSoapRequestHandler ?? throw new ArgumentNullException(nameof(httpSoapRequestHandler));
            _factory = factory ?? throw new ArgumentNullException(nameof(factory));
            _executor = executor ?? throw new ArgumentNullException(nameof(executor));

            // The resolver returns the response resource, and the response graph type maps its
            // status, body and headers.
            Field<HttpResponseType, IHttpResponseResource>()
                .Name("httpRequest")
                .Argument<NonNullGraphType<Providers.GraphQL.Mapper.Activities.Http.Inputs.HttpRequestMessageInput>>("request", "Requisição http")
                .ResolveAsync(HttpRequestAsync);

            Field<HttpSoapResponseType>("soapRequest",
                arguments: new QueryArguments(
                    new QueryArgument<NonNullGraphType<StringGraphType>> { Name = "endpoint" },
                    new QueryArgument<StringGraphType> { Name = "username" },
                    new QueryArgument<StringGraphType> { Name = "password" },
                    new QueryArgument<NonNullGraphType<SoapRequestMessageInput>> { Name = "message" }),
                resolve: SoapRequest);
            
        }

        private async Task<IHttpResponseResource> HttpRequestAsync(IResolveFieldContext<object> context)
        {
            var request = context.GetArgument<HttpRequestMessageDto>("request");

            HttpRequestsActivityBuilder builder = _factory.New();
            // Clearing first leaves the activity with only the request added below, whatever the
            // new builder starts with.
            builder.ClearRequests();
            builder.AddRequest(req =>
            {
                req.Alias = request.Alias;
                // Authorization is optional: with none given, the request carries null instead of
                // converted parameters.
                req.Authorization = request.Authorization?.ToAuthorizationParameters();
                req.Body = request.Body.ToHttpRequestBody();
                req.Cookies = request.Cookies.ToDictionary();
                req.ExpectedResponseStatusCode = request.ExpectedResponseStatusCode;
                req.Headers = request.Headers.ToDictionary();
                // The input's method value is cast straight to the engine's HttpMethod enum, so
                // both must use the same numeric values.
                req.Method = (HttpMethod)request.Method;
                req.Query = request.Query.ToDictionary();
                req.Timeout = request.Timeout;
                req.Url = request.Url;
                req.Description = request.Description;
            });
            // The on-fail behavior is set to Error for this one-off activity.
            builder.SetOnRequestFail(ActivityConditionalBehaviorBasic.Error);
            // The activity is only run here, never stored: the stored activity's rules (header, version) don't apply.
            HttpRequestsActivity activity = builder.Build(skipValidations: true);

            // Default environment and server inputs are passed, so the caller supplies no
            // environment or server settings to the run.
            IExecutionPlan<HttpRequestsActivity> plan = _executor.Prepare(activity, new EnvironmentSettingsInput(), new ServerInput());
            await plan.ExecuteAsync();

            // The run stores what it produced in the plan context, and only the HTTP response
            // resources are picked here.
            var responses = plan.Context.Resources.SelectResourceOfType<IHttpResponseResource>();

            // With one request, the last response is that request's response. With none, the
            // request produced no response.
            var lastResponse = responses.LastOrDefault();

            if (lastResponse is null)
            {
                // The message includes the context's current status text, which carries the
                // executor's last reported state.
                throw new ExecutionError("Erro ao executar a requisição. Mais detalhes : " + plan.Context.Status.CurrentMessage);
            }

            return lastResponse;
        }

        /// <summary>
        /// Same flow as the mutation's "soapRequest": a fixed timeout of 30, a blocking wait, and
        /// errors reported on the field with a null result.
        /// </summary>
        private object SoapRequest(IResolveFieldContext<object> context)
        {
            var endpoint = context.GetArgument<string>("endpoint");
            var username = context.GetArgument<string>("username");
            var password = context.GetArgument<string>("password");
            var message = context.GetArgument<SoapRequestInputMessage>("message");

            var request = new SoapRequestInput
            {
                Endpoint = endpoint,
                Timeout = 30,
                Username = username,
                Password = password,
                Message = message
            };

            try
            {
                return _httpSoapRequestHandler.ExecuteAsync(request).GetAwaiter().GetResult();
            }
            catch(Exception ex)
            {
                context.Errors.Add(new ExecutionError("Erro ao realizar a requisiçao Soap. "+ex.Message));
            }

            return null;
        }
    }
}
