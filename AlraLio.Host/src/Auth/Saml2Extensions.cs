/*
 * Helpers that turn an IdP's SAML2 POST into application data. GetResponse reads and unbinds the
 * response from an HTTP request and returns the binding together with it. GetMainClaims maps the
 * response attributes to subject, name and email claims. TryGetReturnUrl pulls a ReturnUrl entry
 * from the binding's relay state. GetResponse comes first in practice, since the other two work on
 * the response and binding it produces.
 */
using System.Collections.Generic;
using System.Security.Authentication;
using System.Security.Claims;
using ITfoxtec.Identity.Saml2;
using ITfoxtec.Identity.Saml2.Schemas;
using ITfoxtec.Identity.Saml2.MvcCore;
using Microsoft.AspNetCore.Http;

namespace AlraLio.Host.Auth
{
    public static class Saml2Extensions
    {
        /// <summary>
        /// extrai claims do SAML2 AuthnResponse, tranformando em claims do JWT TF
        /// </summary>
        public static IEnumerable<Claim> GetMainClaims(this Saml2AuthnResponse samlResponse)
        {
            (string, string, string) mainClaimsValues = samlResponse.GetMainClainsValues();
            // The tuple order is userId, email, name. So Item3 (the joined name) feeds
            // ClaimTypes.Name, and Item2 feeds the email claim.
            return new Claim[]
            {
                new Claim("sub", mainClaimsValues.Item1),
                new Claim(ClaimTypes.Name, mainClaimsValues.Item3),
                new Claim("email", mainClaimsValues.Item2)
            };
        }

        public static (string userId, string email, string name) GetMainClainsValues(
            this Saml2AuthnResponse samlResponse)
        {
            Claim nameIdClaim = samlResponse.ClaimsIdentity.FindFirst("UserId");
            Claim firstNameClaim = samlResponse.ClaimsIdentity.FindFirst("FirstName");
            Claim lastNameClaim = samlResponse.ClaimsIdentity.FindFirst("LastName");
            Claim emailClaim = samlResponse.ClaimsIdentity.FindFirst("Email");
            // If any of the four attributes is missing, FindFirst returns null and the .Value
            // access throws NullReferenceException. The name is first and last joined by one
            // space: FirstName "A" with LastName "B" gives "A B".
            return (nameIdClaim.Value, emailClaim.Value, firstNameClaim.Value + " " + lastNameClaim.Value);
        }

        /// <summary>
        /// obtém o HTTP response SAML2 da requisição POST do IdP, ao ser redirecionado com AuthnRequest e
        /// autenticado
        /// </summary>
        /// <param name="samlConfig">config saml2 descrevendo IdP</param>
        /// <param name="request">HttpRequest recebido do IdP</param>
        /// <returns>binding e response</returns>
        public static (Saml2PostBinding binding, Saml2AuthnResponse response) GetResponse(
            this Saml2Configuration samlConfig,
            HttpRequest request)
        {
            var binding = new Saml2PostBinding();
            var samlResponse = new Saml2AuthnResponse(samlConfig);
            binding.ReadSamlResponse(request.ToGenericHttpRequest(), samlResponse);
            if (samlResponse.Status != Saml2StatusCodes.Success)
                throw new AuthenticationException($"SAML Response status: {samlResponse.Status}");
            binding.Unbind(request.ToGenericHttpRequest(), samlResponse);
            var principal = new ClaimsPrincipal(samlResponse.ClaimsIdentity);
            if (principal.Identity == null || !principal.Identity.IsAuthenticated)
                throw new System.InvalidOperationException("No Claims Identity created from SAML2 Response.");
            // Unlike Saml2AuthResolver.GetResponse, this returns the binding as well, so the
            // caller can read its relay state afterwards.
            return (binding, samlResponse);
        }

        public static bool TryGetReturnUrl(this Saml2PostBinding binding, out string returnUrl)
        {
            // The out value is set to empty before any return, so on the false path it is never
            // null.
            returnUrl = string.Empty;
            Dictionary<string, string> relayState = binding.GetRelayStateQuery();
            if (!relayState.ContainsKey("ReturnUrl"))
            {
                return false;
            }

            returnUrl = relayState["ReturnUrl"];
            return true;
        }
    }
}
