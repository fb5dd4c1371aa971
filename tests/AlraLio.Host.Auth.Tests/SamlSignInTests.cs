using System;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Claims;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel.Security;
using System.Text;
using System.Text.RegularExpressions;
using AlraLio.Core;
using AlraLio.Domain.Auth.Services;
using AlraLio.Host.Auth;
using AlraLio.Providers.AspNetCore.Identity.Services;
using ITfoxtec.Identity.Saml2;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Options;
using SamlIdp;
using Xunit;

namespace AlraLio.Host.Auth.Tests
{
    public class SamlSignInTests
    {
        private const string IdpIssuer = "urn:saml-idp-stand-in";
        private const string HostAudience = "urn:alralio:host";
        private static readonly X509Certificate2 IdpSigning = NewCertificate();

        /// <summary>
        /// Each call uses a fresh GUID-named temp directory, so its path never matches
        /// IdpSigning's; the refusal case relies on this for a second certificate.
        /// </summary>
        private static X509Certificate2 NewCertificate() =>
            IdpCertificate.LoadOrCreate(Path.Combine(Path.GetTempPath(), "host-auth-tests-" + Guid.NewGuid().ToString("N")));

        // The IdP's auto-posting form, posted to the Host's POST /auth and read by AlraLio.Host's resolver.
        private static AuthResponse SignIn(X509Certificate2 trusted, string audience)
        {
            var idpRequest = new ITfoxtec.Identity.Saml2.Http.HttpRequest { Method = "GET", Query = new NameValueCollection() };
            string postContent = new SamlResponseIssuer(IdpIssuer, IdpSigning, "http://127.0.0.1:5000/auth", HostAudience)
                .Issue(idpRequest, "ana@example.com", "Ana", "Silva").PostContent;
            // Pulls each hidden input's name and value out of the auto-posting HTML, HTML-decodes
            // the value, then URL-encodes it; for example "a&amp;b" is posted as "a%26b".
            string form = string.Join("&", Regex.Matches(postContent, "name=\"(\\w+)\" value=\"([^\"]*)\"")
                .Select(m => m.Groups[1].Value + "=" + Uri.EscapeDataString(WebUtility.HtmlDecode(m.Groups[2].Value))));
            var context = new DefaultHttpContext();
            context.Request.Method = "POST";
            context.Request.ContentType = "application/x-www-form-urlencoded";
            context.Request.Body = new MemoryStream(Encoding.UTF8.GetBytes(form));

            // Chain and revocation checks are off because the self-made certificate has no chain,
            // leaving signature, issuer and audience as the deciding checks.
            var saml = new Saml2Configuration
            {
                AllowedIssuer = IdpIssuer,
                CertificateValidationMode = X509CertificateValidationMode.None,
                RevocationMode = X509RevocationMode.NoCheck
            };
            saml.SignatureValidationCertificates.Add(trusted);
            saml.AllowedAudienceUris.Add(audience);
            var resolver = new Saml2AuthResolver(new HttpContextAccessor { HttpContext = context }, Options.Create(saml),
                Options.Create(new JwtTokenConfiguration()), Options.Create(new EndpointConfiguration { Endpoint = "http://127.0.0.1:5000" }));
            return resolver.GetResponse();
        }

        [Fact]
        public void SignedResponseFromTheIdpGivesTheUsersClaims()
        {
            ClaimsIdentity identity = SignIn(IdpSigning, HostAudience).ClaimsIdentity;

            Assert.True(identity.IsAuthenticated);
            // UserId and Email are both expected to carry the email address.
            Assert.Equal(new[] { "ana@example.com", "Ana", "Silva", "ana@example.com" },
                new[] { "UserId", "FirstName", "LastName", "Email" }.Select(type => identity.FindFirst(type).Value));
        }

        [Theory]
        [InlineData(true, HostAudience)]
        [InlineData(false, "urn:another-host")]
        public void ResponseTheHostDoesNotTrustIsRefused(bool otherCertificate, string audience)
        {
            // The first case keeps the audience but swaps the certificate, and the second keeps
            // the certificate but swaps the audience, so each check is shown refusing on its own.
            Assert.ThrowsAny<Exception>(() => SignIn(otherCertificate ? NewCertificate() : IdpSigning, audience));
        }
    }
}
