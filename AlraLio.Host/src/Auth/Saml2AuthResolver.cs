/*
 * Implements the auth resolver over the SAML2 POST binding. It reads the IdP response from the
 * current request, rejects responses with a non-success status or an unauthenticated identity, and
 * wraps the claims identity it gets in an AuthResponse. The return and redirect URLs come from
 * bound options. The return URL is the configured endpoint plus a fixed callback path, and the
 * redirect URL is passed through unchanged from the JWT token settings.
 */
using System;
using System.Security.Authentication;
using System.Security.Claims;
using ITfoxtec.Identity.Saml2;
using ITfoxtec.Identity.Saml2.Schemas;
using ITfoxtec.Identity.Saml2.MvcCore;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Options;
using AlraLio.Core;
using AlraLio.Domain.Auth.Services;
using AlraLio.Providers.AspNetCore.Identity.Services;

namespace AlraLio.Host.Auth
{
    public class Saml2AuthResolver : IAuthResolver
    {
        private readonly IHttpContextAccessor _accessor;
        private readonly Saml2Configuration _samlConfiguration;
        private readonly JwtTokenConfiguration _jwtTokenConfiguration;
        private readonly EndpointConfiguration _endpointConfiguration;

        public Saml2AuthResolver(IHttpContextAccessor accessor,
            IOptions<Saml2Configuration> samlOptions,
            IOptions<JwtTokenConfiguration> jwtOptions,
            IOptions<EndpointConfiguration> endpointOptions)
        {
            _accessor = accessor ?? throw new ArgumentNullException(nameof(accessor));
            // Each options wrapper is unwrapped once, here. Either a null wrapper or a null Value
            // throws ArgumentNullException naming the options parameter.
            _samlConfiguration = samlOptions?.Value ?? throw new ArgumentNullException(nameof(samlOptions));
            _jwtTokenConfiguration = jwtOptions?.Value ?? throw new ArgumentNullException(nameof(jwtOptions));
            _endpointConfiguration = endpointOptions?.Value ?? throw new ArgumentNullException(nameof(endpointOptions));
        }

        public AuthResponse GetResponse()
        {
            var binding = new Saml2PostBinding();
            var samlResponse = new Saml2AuthnResponse(_samlConfiguration);
            Microsoft.AspNetCore.Http.HttpRequest request = _accessor.HttpContext.Request;
            ITfoxtec.Identity.Saml2.Http.HttpRequest req = request.ToGenericHttpRequest();
            // The status is checked between ReadSamlResponse and Unbind. This way an IdP error
            // response surfaces as an AuthenticationException carrying its status, and Unbind is
            // never reached for it.
            binding.ReadSamlResponse(req, samlResponse);

            if (samlResponse.Status != Saml2StatusCodes.Success)
                throw new AuthenticationException($"SAML Response status: {samlResponse.Status}");
            binding.Unbind(req, samlResponse);

            var principal = new ClaimsPrincipal(samlResponse.ClaimsIdentity);
            // The principal is built only to test IsAuthenticated and is then discarded. The raw
            // claims identity is what goes into the AuthResponse.
            if (principal.Identity == null || !principal.Identity.IsAuthenticated)
                throw new System.InvalidOperationException("No Claims Identity created from SAML2 Response.");

            return new AuthResponse(samlResponse.ClaimsIdentity);
        }

        public string GetReturnUrl()
        {
            string endpoint = _endpointConfiguration.Endpoint;
            string returnUrl = CreateReturnUrl(endpoint);
            return returnUrl;
        }

        private static string CreateReturnUrl(string endpoint)
        {
            // Plain concatenation: an Endpoint of "/app" gives "/app/callback-auth". A trailing
            // slash in the configured value is not trimmed, so it produces "//".
            return endpoint + "/callback-auth";
        }

        public string GetRedirectUrl()
        {
            return _jwtTokenConfiguration.RedirectUrl;
        }
    }
}
