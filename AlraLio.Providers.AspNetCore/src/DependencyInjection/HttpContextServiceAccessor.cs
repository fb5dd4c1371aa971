/*
 * Picks the service provider that resolves services. Inside an HTTP request it uses that request's
 * scoped RequestServices. Outside a request it falls back to the provider passed to the
 * constructor.
 */
using Microsoft.AspNetCore.Http;
using System;
using AlraLio.Core.DependencyInjection;

namespace AlraLio.Providers.AspNetCore.DependencyInjection
{
    public class HttpContextServiceAccessor : DefaultServiceAccessor
    {
        protected readonly IHttpContextAccessor _httpContextAccessor;

        public HttpContextServiceAccessor(IServiceProvider currentContext, IHttpContextAccessor httpContextAccessor) : base(currentContext)
        {
            // A null accessor fails here at construction, not on the first Provider read.
            _httpContextAccessor = httpContextAccessor ?? throw new ArgumentNullException(nameof(httpContextAccessor));
        }

        protected override IServiceProvider Provider
        {
            get
            {
                if (_httpContextAccessor.HttpContext == null)
                {
                    return _currentContext;
                }

                return _httpContextAccessor.HttpContext.RequestServices;
            }
        }
    }
}
