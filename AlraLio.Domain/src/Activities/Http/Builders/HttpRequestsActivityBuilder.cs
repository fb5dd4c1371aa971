/*
 * Builds HTTP request activities. The constructor registers a requests validation, and the public
 * methods add or clear requests and set the failure behavior on Instance, each returning the
 * builder for chaining. Clone and Duplicate first copy the source's failure behavior and requests
 * onto Instance through the same AddRequest path, then hand off to the base builder.
 */
using System;
using System.Linq;
using AlraLio.Core.Domain.Builders;
using AlraLio.Domain.Activities.Builders;
using AlraLio.Domain.Activities.Http.Entities;
using AlraLio.Domain.Activities.Http.Repositories;
using AlraLio.Domain.Activities.Http.Validations;
using AlraLio.Domain.Activities.ValueObjects;

namespace AlraLio.Domain.Activities.Http.Builders
{
    public class HttpRequestsActivityBuilder : ActivityBuilder<HttpRequestsActivity>
    {
        public HttpRequestsActivityBuilder(IActivityBuilderServices<HttpRequestsActivity> builderServices) 
            : base(builderServices)
        {
            Validations.AddType<RequestsHttpRequestsActivityValidation>();
        }

        /// <summary>
        /// Asks the repository to load Instance's requests, then falls back to an empty list, so
        /// ClearRequests and AddRequest can always work on Requests.
        /// </summary>
        private void EnsureRequestsIsNotNull()
        {
            _services.Repository.LoadRequests(Instance);

            if (Instance.Requests == null)
            {
                Instance.Requests = new System.Collections.Generic.List<HttpRequestMessage>();
            }
        }

        public HttpRequestsActivityBuilder ClearRequests()
        {
            EnsureRequestsIsNotNull();

            Instance.Requests.Clear();

            return this;
        }

        public HttpRequestsActivityBuilder AddRequest(Action<HttpRequestMessage> setter)
        {
            EnsureRequestsIsNotNull();

            // Each new request gets a fresh id from the identity generator and is linked to
            // Instance before the setter runs; if the setter throws, nothing is added.
            var newRequest = new HttpRequestMessage(_services.IdentityGen.Next())
            {
                Activity = Instance,
                ActivityId = Instance.Id
            };

            setter.Invoke(newRequest);

            Instance.Requests.Add(newRequest);

            return this;
        }

        public HttpRequestsActivityBuilder SetOnRequestFail(ActivityConditionalBehaviorBasic onRequestFail)
        {
            Instance.OnRequestFail = onRequestFail;
            return this;
        }

        public override IBuilder<HttpRequestsActivity> Clone(HttpRequestsActivity toClone)
        {
            CopyFrom(toClone);

            return base.Clone(toClone);
        }

        public override IBuilder<HttpRequestsActivity> Duplicate(HttpRequestsActivity toDuplicate)
        {
            CopyFrom(toDuplicate);

            return base.Duplicate(toDuplicate);
        }

        private IBuilder<HttpRequestsActivity> CopyFrom(HttpRequestsActivity toCopy)
        { 
            // Copied requests are appended to whatever Instance already holds, and each goes
            // through AddRequest, so it gets a new id and Instance as its activity.
            _services.Repository.Load(toCopy);

            SetOnRequestFail(toCopy.OnRequestFail);
            toCopy.Requests.ToList().ForEach(toCloneRequest => 
                AddRequest(req =>
                {
                    // Authorization and body are cloned, and cookies, headers and query are copied
                    // into new dictionaries, so edits to the copy's maps leave the source
                    // unchanged; the header value sequences themselves are shared.
                    req.Authorization = toCloneRequest.Authorization?.Clone();
                    req.Body = toCloneRequest.Body?.Clone();
                    req.Cookies = toCloneRequest.Cookies?.ToDictionary(x => x.Key, x => x.Value);
                    req.Headers = toCloneRequest.Headers?.ToDictionary(x => x.Key, x => x.Value);
                    req.Method = toCloneRequest.Method;
                    req.Query = toCloneRequest.Query?.ToDictionary(x => x.Key, x => x.Value);
                    req.Timeout = toCloneRequest.Timeout;
                    req.Url = toCloneRequest.Url;
                    req.ExpectedResponseStatusCode = toCloneRequest.ExpectedResponseStatusCode;
                    req.Description = toCloneRequest.Description;
                }));

            return this;
        }
        
    }
}
