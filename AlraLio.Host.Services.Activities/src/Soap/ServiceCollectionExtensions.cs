/*
 * Registers the GraphQL input, output, query and mutation types for SOAP request activities as
 * singletons. It also defines the mutation that turns the "data" argument into a SOAP requests
 * activity. The generic create-and-update base supplies a builder and calls BuildActivity. That
 * method fills the builder with one domain SoapRequest per DTO request and then sets what happens
 * when a request fails.
 */
using GraphQL;
using System;
using Microsoft.Extensions.DependencyInjection;
using AlraLio.Domain.Activities.Soap.Builders;
using AlraLio.Domain.Activities.Soap.Entities;
using AlraLio.Domain.Activities.Soap.ValueObjects;
using AlraLio.Dtos.Activities.Soap;
using AlraLio.Host.Services.Activities.Generics.Attributes;
using AlraLio.Host.Services.Activities.Generics.Services;
using AlraLio.Host.Services.Activities.Soap.Inputs;
using AlraLio.Host.Services.Activities.Soap.Types;
using AlraLio.Domain.Auth.Services;
using AlraLio.Host.Services.Activities.Generics;

namespace AlraLio.Host.Services.Activities.Soap
{
    static class ServiceCollectionExtensions
    {
        /// <summary>
        /// Called from AddHostServicesActivities. It only registers types; the mutation class is
        /// resolved from the container with its constructor dependencies.
        /// </summary>
        internal static IServiceCollection AddSoapModule(this IServiceCollection services) {
            services.AddSingleton<SoapMessageInput>()
                .AddSingleton<SoapRequestInput>()
                .AddSingleton<SoapRequestsActivityInput>();

            services.AddSingleton<SoapMessageType>()
                .AddSingleton<SoapRequestsActivityType>()
                .AddSingleton<SoapRequestType>();

            services.AddSingleton<SoapRequestsActivityMutation>()
                .AddSingleton<SoapRequestsActivityQuery>();

            return services;
        }
    }

    /// <summary>
    /// The attribute's name and description label this mutation in the GraphQL schema.
    /// </summary>
    [ActivityMutation("soapRequests", "Atividades de requisições SOAP")]
    class SoapRequestsActivityMutation : CreateAndUpdateActivityMutation<SoapRequestsActivity, SoapRequestsActivityBuilder, SoapRequestsActivityType, SoapRequestsActivityInput>
    {
        public SoapRequestsActivityMutation(IActivityMutationServices<SoapRequestsActivity, SoapRequestsActivityBuilder> services, IAuthContextAccessor authAccessor) : base(services, authAccessor)
        {
        }

        /// <summary>
        /// Reads the "data" argument as a SoapRequestsActivityDto and copies it into the builder,
        /// so the activity built reflects exactly the request list sent by the client.
        /// </summary>
        protected override void BuildActivity(IResolveFieldContext<object> context, SoapRequestsActivityBuilder builder)
        {
            var soapRequests = context.GetArgument<SoapRequestsActivityDto>("data");
            // WithNewRequests is called before the loop, so every AddRequest below works on the
            // request set it prepares rather than on the builder's earlier state.
            builder.WithNewRequests();
            // Each DTO request is copied field by field, and its message becomes a
            // PlainSoapMessage holding Action and Envelope. An empty Requests list adds no
            // request.
            foreach(var request in soapRequests.Requests)
                builder.AddRequest(new SoapRequest
                {
                    Domain = request.Domain,
                    Endpoint = request.Endpoint,
                    Message = new PlainSoapMessage
                    {
                        Action = request.Message.Action,
                        Envelope = request.Message.Envelope,
                    },
                    Password = request.Password,
                    Timeout = request.Timeout,
                    Username = request.Username,
                    Wsdl = request.Wsdl,
                    ExpectedResponseStatusCode = request.ExpectedResponseStatusCode,
                    Description = request.Description
                });
            // The DTO's OnRequestFail is converted to the domain ActivityConditionalBehaviorBasic
            // by explicit cast, not by name lookup.
            builder.SetOnRequestFail((AlraLio.Domain.Activities.ValueObjects.ActivityConditionalBehaviorBasic)soapRequests.OnRequestFail);
        }
    }
}
