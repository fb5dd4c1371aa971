/*
 * Builds a SOAP requests activity from its DTO. After the requests collection is started, each
 * request DTO is copied field by field into a new SoapRequest value object with a nested
 * PlainSoapMessage. The failure behaviour is set last.
 */
using System;
using AlraLio.Domain.Activities.Services;
using AlraLio.Domain.Activities.Soap.ValueObjects;
using AlraLio.Host.Services.Core.Activities.Generics;
using AlraLio.Host.Services.Core.Activities.Generics.Services;

namespace AlraLio.Host.Services.Core.Activities.Soap
{
	public sealed class SoapRequestsActivityHandler : ActivityHandler<Domain.Activities.Soap.Entities.SoapRequestsActivity, Domain.Activities.Soap.Builders.SoapRequestsActivityBuilder, Dtos.Activities.Soap.SoapRequestsActivityDto>
	{
		#region constructors

		public SoapRequestsActivityHandler(IActivityServices<Domain.Activities.Soap.Entities.SoapRequestsActivity, Domain.Activities.Soap.Builders.SoapRequestsActivityBuilder> services,
			Domain.Auth.Services.IAuthContextAccessor authAccessor,
			IActivityResourcesCache resourcesCache,
			AlraLio.Core.Domain.Services.IManager<Domain.Activities.Entities.ActivityResource, Domain.Activities.Builders.ActivityResourceBuilder> resourcesManager) : base(services, authAccessor, resourcesCache, resourcesManager)
		{
		}

		#endregion

		#region methods

		/// <summary>
		/// The requests are added in the order of inputDto.Requests. An empty list adds no requests
		/// but still sets the failure behaviour.
		/// </summary>
		protected override void BuildActivity(Dtos.Activities.Soap.SoapRequestsActivityDto inputDto, Domain.Activities.Soap.Builders.SoapRequestsActivityBuilder builder)
		{
			builder.WithNewRequests();

			foreach (var requestDto in inputDto.Requests)
			{
				// The envelope and action are moved into a PlainSoapMessage. A request whose
				// Message is null would throw a NullReferenceException here, before the builder
				// sees it.
				builder.AddRequest(new Domain.Activities.Soap.ValueObjects.SoapRequest
				{
					Domain = requestDto.Domain,
					Endpoint = requestDto.Endpoint,
					Message = new PlainSoapMessage
					{
						Action = requestDto.Message.Action,
						Envelope = requestDto.Message.Envelope
					},
					Password = requestDto.Password,
					Timeout = requestDto.Timeout,
					Username = requestDto.Username,
					Wsdl = requestDto.Wsdl,
					ExpectedResponseStatusCode = requestDto.ExpectedResponseStatusCode,
					Description = requestDto.Description
				});
			}

			// The cast to ActivityConditionalBehaviorBasic works by underlying value and does not
			// check that the value is defined.
			builder.SetOnRequestFail((AlraLio.Domain.Activities.ValueObjects.ActivityConditionalBehaviorBasic)inputDto.OnRequestFail);
		}

		#endregion
	}
}
