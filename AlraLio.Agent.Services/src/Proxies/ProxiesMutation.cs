/*
 * Exposes a "soapRequest" mutation field that sends a SOAP message over HTTP through the injected
 * handler and returns the response. The endpoint and message are required, while username and
 * password may be null. The resolver waits synchronously for the handler. A thrown exception
 * becomes a GraphQL error with a null field result, so the rest of the request still completes.
 */
using System;
using GraphQL;
using GraphQL.Types;
using AlraLio.Agent.Services.Proxies.Soap.Input;
using AlraLio.Agent.Services.Proxies.Soap.Type;
using AlraLio.Engine.Soap;
using AlraLio.Engine.Soap.Http;

namespace AlraLio.Agent.Services.Proxies
{
    public class ProxiesMutation : ObjectGraphType
    {
        private readonly IHttpSoapRequestHandler _httpSoapRequestHandler;

        public ProxiesMutation(IHttpSoapRequestHandler httpSoapRequestHandler)
        {
            _httpSoapRequestHandler = httpSoapRequestHandler ?? throw new ArgumentNullException(nameof(httpSoapRequestHandler));

            Field<HttpSoapResponseType>("soapRequest",
                arguments: new QueryArguments(
                    new QueryArgument<NonNullGraphType<StringGraphType>> { Name = "endpoint" },
                    new QueryArgument<StringGraphType> { Name = "username" },
                    new QueryArgument<StringGraphType> { Name = "password" },
                    new QueryArgument<NonNullGraphType<SoapRequestMessageInput>> { Name = "message" }),
                resolve: SoapRequest);
        }

        private object SoapRequest(IResolveFieldContext<object> context)
        {
            var endpoint = context.GetArgument<string>("endpoint");
            var username = context.GetArgument<string>("username");
            var password = context.GetArgument<string>("password");
            var message  = context.GetArgument<SoapRequestInputMessage>("message");

            // The timeout is fixed at 30 for every call, and the caller cannot change it.
            var request = new SoapRequestInput
            {
                Endpoint = endpoint,
                Timeout  = 30,
                Username = username,
                Password = password,
                Message  = message
            };

            try
            {
                // Blocks the resolver thread until the SOAP call finishes, because this resolver
                // is synchronous.
                return _httpSoapRequestHandler.ExecuteAsync(request).GetAwaiter().GetResult();
            }
            catch (Exception ex)
            {
                // The error text is a fixed prefix followed by the exception's own message, so the
                // caller sees the underlying cause.
                context.Errors.Add(new ExecutionError("Erro ao realizar a requisiçao Soap. " + ex.Message));
            }

            // Reached only after a failure. The field resolves to null, and the error above
            // explains why.
            return null;
        }
    }
}
