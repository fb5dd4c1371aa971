/*
 * Checks each request's host-token header against the HostToAgentToken of the agent instance held
 * in the shared singleton context. On a mismatch it answers 401 with a short message; otherwise it
 * hands the request to the next pipeline delegate.
 */
using Microsoft.AspNetCore.Http;
using System.Linq;
using System.Threading.Tasks;
using AlraLio.Abstractions.Patterns;
using AlraLio.Domain.Agents.Services;

namespace AlraLio.Agent.Instance.Authorization
{
    public class HostAuthorizationMiddleware
    {
        const string _headerName = "X-TF-HostToAgentToken";
        private readonly RequestDelegate _next;

        public HostAuthorizationMiddleware(RequestDelegate next)
        {
            _next = next;
        }

        public async Task Invoke(HttpContext httpContext)
        {
            // Requests without this header skip the comparison and go straight to the next
            // delegate.
            if (httpContext.Request.Headers.ContainsKey(_headerName))
            {
                // When the header repeats, only its first value is compared.
                var tokenFromHeaders = httpContext.Request.Headers[_headerName].First();
                if (tokenFromHeaders != Singleton<StaticAgentInstanceContext>.Instance.CurrentAgentInstance.HostToAgentToken)
                {
                    httpContext.Response.StatusCode = 401;
                    await httpContext.Response.WriteAsync("Token inválido");
                    // Returning without calling _next keeps all later middleware from running.
                    return;
                }
            }

            await _next(httpContext);
        }
    }
}
