/*
 * Issues a token through the Host's composition and presents it as a bearer Authorization header
 * on an HttpContext placed in the accessor. It then asks the token validator and the current-user
 * resolver about it. A valid token must resolve the user's email and display name. A token with an
 * edited payload, and one signed with the test secret that has already expired, must both be
 * rejected and resolve no user.
 */
using System;
using System.IdentityModel.Tokens.Jwt;
using System.Text;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.IdentityModel.Tokens;
using AlraLio.Domain.Auth.Services;
using AlraLio.Domain.Identity.Entities;
using AlraLio.Domain.Identity.Services;
using AlraLio.Providers.AspNetCore.Identity.Services;
using Xunit;

namespace AlraLio.Providers.Tests
{
    public class JwtTokenTests
    {
        /// <summary>
        /// The validator and the resolver take the token from the accessor's HttpContext, so that
        /// context must be set before either is called. Both answers are returned together.
        /// </summary>
        private static (bool valid, User user) Present(IServiceProvider services, string token)
        {
            services.GetRequiredService<IHttpContextAccessor>().HttpContext = new DefaultHttpContext
            {
                RequestServices = services,
                Request = { Headers = { ["Authorization"] = "Bearer " + token } }
            };
            return (services.GetRequiredService<ITokenValidator>().IsTokenValid(),
                services.GetRequiredService<ICurrentUserResolver>().GetCurrentUser());
        }

        /// <summary>
        /// A JWT has three dot-separated Base64Url parts. Only the middle part, the payload, is
        /// decoded, edited and re-encoded. The signature is left as it was, so it no longer covers
        /// the payload.
        /// </summary>
        private static string Tamper(string token)
        {
            var parts = token.Split('.');
            parts[1] = Base64UrlEncoder.Encode(Base64UrlEncoder.Decode(parts[1]).Replace("ana@", "eve@"));
            return string.Join(".", parts);
        }

        /// <summary>
        /// Audience is null, the validity window ran from 13 hours ago to 1 hour ago, and the token
        /// is signed with HMAC-SHA256 over the shared test secret.
        /// </summary>
        private static string Expired() =>
            new JwtSecurityTokenHandler().WriteToken(new JwtSecurityToken("http://host.example", null,
                new[] { new System.Security.Claims.Claim("email", "ana@example.com") }, DateTime.Now.AddHours(-13), DateTime.Now.AddHours(-1),
                new SigningCredentials(new SymmetricSecurityKey(Encoding.UTF8.GetBytes(HostServices.Secret)), SecurityAlgorithms.HmacSha256)));

        [Fact]
        public void IssuedToken_Validates_AndResolvesTheUserFromItsClaims()
        {
            using var services = HostServices.Start();
            using var scope = services.CreateScope();
            var token = scope.ServiceProvider.GetRequiredService<ITokenGenerator>()
                .GenerateToken(new User { Id = 7, DisplayName = "Ana Lima", Email = "ana@example.com" });

            var (valid, user) = Present(scope.ServiceProvider, token);

            Assert.True(valid);
            Assert.Equal("ana@example.com", user.Email);
            Assert.Equal("Ana Lima", user.DisplayName);
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void TamperedOrExpiredToken_IsRejected_AndGivesNoUser(bool tampered)
        {
            using var services = HostServices.Start();
            using var scope = services.CreateScope();
            // The same user data as the valid-token test, so a tampered token differs from a good
            // one only in the edited email.
            var token = tampered
                ? Tamper(scope.ServiceProvider.GetRequiredService<ITokenGenerator>().GenerateToken(new User { Id = 7, DisplayName = "Ana Lima", Email = "ana@example.com" }))
                : Expired();

            var (valid, resolved) = Present(scope.ServiceProvider, token);

            Assert.False(valid);
            Assert.Null(resolved);
        }
    }
}
