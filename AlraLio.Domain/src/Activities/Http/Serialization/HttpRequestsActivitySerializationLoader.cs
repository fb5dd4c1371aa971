using System;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Domain.Activities.Http.Entities;
using AlraLio.Domain.Activities.Http.Repositories;

namespace AlraLio.Domain.Activities.Http.Serialization
{
    /// <summary>
    /// Loads the requests before serialization, since they are kept in their own table.
    /// </summary>
    public class HttpRequestsActivitySerializationLoader
    {
        private readonly IRepository<HttpRequestsActivity> _activities;

        public HttpRequestsActivitySerializationLoader(IRepository<HttpRequestsActivity> activities)
        {
            _activities = activities ?? throw new ArgumentNullException(nameof(activities));
        }

        public void LoadProperties(HttpRequestsActivity instance)
        {
            _activities.LoadRequests(instance);
        }
    }
}
