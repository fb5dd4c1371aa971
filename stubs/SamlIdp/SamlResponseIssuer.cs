// Part of the stand-in SAML identity provider (see Program.cs): the signed SAML 2.0 Response for a
// user, with the claims the Host's sign-in reads (UserId, FirstName, LastName, Email), bound for
// the HTTP-POST binding (an HTML form that posts SAMLResponse and RelayState to the ACS URL).
using System.Security.Claims;
using System.Security.Cryptography.X509Certificates;
using ITfoxtec.Identity.Saml2;
using ITfoxtec.Identity.Saml2.Schemas;
using Microsoft.IdentityModel.Tokens.Saml2;

namespace SamlIdp;

public class SamlResponseIssuer
{
    private readonly Saml2Configuration _config;
    private readonly Uri _acsUrl;
    private readonly string _audience;

    public SamlResponseIssuer(string issuer, X509Certificate2 signingCertificate, string acsUrl, string audience)
    {
        _config = new Saml2Configuration { Issuer = issuer, SigningCertificate = signingCertificate };
        _acsUrl = new Uri(acsUrl);
        _audience = audience;
    }

    /// <summary>
    /// A request carrying an AuthnRequest (redirect binding, SAMLRequest) is answered in response to
    /// it, at its ACS URL and for its issuer; without one the response is IdP-initiated.
    /// </summary>
    public Saml2PostBinding Issue(ITfoxtec.Identity.Saml2.Http.HttpRequest request, string email, string firstName, string lastName)
    {
        var response = new Saml2AuthnResponse(_config) { Status = Saml2StatusCodes.Success, Destination = _acsUrl };
        string audience = _audience;
        if (request.Query["SAMLRequest"] != null)
        {
            var authnRequest = new Saml2AuthnRequest(_config);
            new Saml2RedirectBinding().ReadSamlRequest(request, authnRequest);
            response.InResponseTo = authnRequest.Id;
            response.Destination = authnRequest.AssertionConsumerServiceUrl ?? _acsUrl;
            audience = authnRequest.Issuer ?? audience;
        }
        response.NameId = new Saml2NameIdentifier(email, NameIdentifierFormats.Email);
        response.ClaimsIdentity = new ClaimsIdentity(new[]
        {
            new Claim("UserId", email), new Claim("FirstName", firstName), new Claim("LastName", lastName), new Claim("Email", email)
        });
        response.CreateSecurityToken(audience);
        var binding = new Saml2PostBinding { RelayState = request.Query["RelayState"] };
        binding.Bind(response);
        return binding;
    }
}
