/*
 * Configures a SoapRequestsActivity: on top of what the base ActivityBuilder sets, it adds the
 * list of SOAP requests and the behaviour used when a request fails. Clone and Duplicate first let
 * the base copy common state, then copy the requests and failure behaviour through one shared
 * routine. Requests can be added as ready objects or built through the injected request factory.
 * The list is created on first add when absent.
 */
using System;
using System.Collections.Generic;
using AlraLio.Core.Domain.Builders;
using AlraLio.Core.Domain.Factories;
using AlraLio.Domain.Activities.Builders;
using AlraLio.Domain.Activities.Soap.Entities;
using AlraLio.Domain.Activities.Soap.ValueObjects;
using AlraLio.Domain.Activities.Soap.Validations;
using AlraLio.Domain.Activities.ValueObjects;

namespace AlraLio.Domain.Activities.Soap.Builders
{
    public class SoapRequestsActivityBuilder : ActivityBuilder<SoapRequestsActivity>
    {
        private readonly IFactory<SoapRequest, SoapRequestBuilder> _requestFactory;

        public SoapRequestsActivityBuilder(IActivityBuilderServices<SoapRequestsActivity> builderServices, IFactory<SoapRequest, SoapRequestBuilder> soapRequestFactory)
            : base(builderServices)
        {
            _requestFactory = soapRequestFactory ?? throw new ArgumentNullException(nameof(soapRequestFactory));
            Validations.AddType<SoapRequestsActivityRequestsValidation>();
        }

        public override IBuilder<SoapRequestsActivity> Clone(SoapRequestsActivity toClone)
        {
            base.Clone(toClone);
            return CopyFrom(toClone);
        }

        public override IBuilder<SoapRequestsActivity> Duplicate(SoapRequestsActivity toDuplicate)
        {
            base.Duplicate(toDuplicate);
            return CopyFrom(toDuplicate);
        }

        private IBuilder<SoapRequestsActivity> CopyFrom(SoapRequestsActivity toCopy)
        {
            // Starts from a new empty list so the copy never adds into the source's collection;
            // each request is passed through its own Clone, and toCopy.Requests is expected to be
            // non-null.
            WithNewRequests();
            foreach (var r in toCopy.Requests)
            {
                AddRequest(r.Clone());
            }
            SetOnRequestFail(toCopy.OnRequestFail);

            return this;
        }

        public SoapRequestsActivityBuilder WithNewRequests(ICollection<SoapRequest> soapRequests)
        {
            // Stores the given collection itself, so later AddRequest calls add into the caller's
            // collection.
            Instance.Requests = soapRequests;
            return this;
        }

        public SoapRequestsActivityBuilder WithNewRequests()
        {
            return WithNewRequests(new List<SoapRequest>());
        }

        public SoapRequestsActivityBuilder WithNewRequests(IEnumerable<Action<SoapRequestBuilder>> actions)
        {
            WithNewRequests();
            foreach (var action in actions)
            {
                AddRequest(action);
            }
            return this;
        }
        public SoapRequestsActivityBuilder AddRequest(SoapRequest req)
        {
            // Creates the list lazily so adding works even when no WithNewRequests call came
            // first.
            if (Instance.Requests == null)
            {
                WithNewRequests();
            }
            Instance.Requests.Add(req);
            return this;
        }

        public SoapRequestsActivityBuilder SetOnRequestFail(ActivityConditionalBehaviorBasic onRequestFail)
        {
            Instance.OnRequestFail = onRequestFail;
            return this;
        }

        public SoapRequestsActivityBuilder AddRequest(Action<SoapRequestBuilder> builder)
        {
            // The factory runs the configuration action to produce the request, which then goes
            // through the same add path.
            SoapRequest request = _requestFactory.New(builder);
            return AddRequest(request);
        }
    }
}
