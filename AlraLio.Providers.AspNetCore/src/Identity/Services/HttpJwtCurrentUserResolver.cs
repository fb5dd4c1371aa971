/*
 * Resolves the signed-in user from the bearer JWT in the current request. The token is first
 * validated for signature, issuer and lifetime against the configured secret and endpoint. Its
 * payload is then decoded by hand into a JwtToken holding email and name. The email finds the
 * matching user, or one is created from the token's name and email, and a handled parse or
 * validation failure yields null.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using Microsoft.IdentityModel.Tokens;
using Newtonsoft.Json;
using System;
using System.IdentityModel.Tokens.Jwt;
using System.Linq;
using System.Text;
using AlraLio.Core;
using AlraLio.Core.Domain.Services;
using AlraLio.Domain.Identity.Builders;
using AlraLio.Domain.Identity.Entities;
using AlraLio.Domain.Identity.Services;

namespace AlraLio.Providers.AspNetCore.Identity.Services
{
    public class HttpJwtCurrentUserResolver : ICurrentUserResolver
    {
        private readonly IHttpContextAccessor _http;
        private readonly IManager<User, UserBuilder> _users;

        public HttpJwtCurrentUserResolver(IHttpContextAccessor http, IManager<User, UserBuilder> users)
        {
            _http = http ?? throw new ArgumentNullException(nameof(http));
            _users = users ?? throw new ArgumentNullException(nameof(users));
        }

        public User GetCurrentUser()
        {
            // Returns null when there is no usable token or the token has no email, so callers
            // must handle an anonymous result.
            if (!TryGetToken(_http.HttpContext, out var token) || string.IsNullOrEmpty(token.Email))
            {
                return null;
            }
            return _users.CreateIfNotExists(x => x.Email == token.Email, builder =>
            {
                builder.SetDisplayName(token.Name);
                builder.SetEmail(token.Email);
            });
        }

        private static bool TryGetToken(HttpContext ctx, out JwtToken token)
        {
            try
            {
                // For "Bearer abc.def.ghi", splitting on spaces and skipping the scheme leaves
                // "abc.def.ghi". A missing header or one without a space leaves nothing, so First
                // throws InvalidOperationException, which the filter below turns into false.
                var raw = ctx.Request.Headers["Authorization"]
                    .ToString()
                    .Split(' ')
                    .Skip(1)
                    .First();

                // Validation comes before decoding, so an expired, wrongly signed or
                // foreign-issuer token throws and is never deserialised.
                ValidateSignature(ctx, raw);

                var json = raw
                    .Split('.')
                    .Skip(1)
                    .Take(1)
                    .Select(x =>
                    {
                        return FromBase64String(x);

                    })
                    .First();

                token = JsonConvert.DeserializeObject<JwtToken>(json);
                return true;
            }
            catch (Exception ex) when (ex is InvalidOperationException || ex is FormatException || ex is JsonException
                || ex is SecurityTokenException || ex is ArgumentException)
            {
                token = null;
                return false;
            }
        }

        private static void ValidateSignature(HttpContext ctx, string token)
        {
            var jwtConfiguration = ctx.RequestServices.GetRequiredService<IOptions<JwtTokenConfiguration>>().Value;
            var endpointConfiguration = ctx.RequestServices.GetRequiredService<IOptions<EndpointConfiguration>>().Value;
            var parameters = new TokenValidationParameters()
            {
                IssuerSigningKey = new SymmetricSecurityKey(Encoding.UTF8.GetBytes(jwtConfiguration.Secret)),
                ValidateIssuerSigningKey = true,
                ValidateLifetime = true,
                ValidateIssuer = true,
                ValidIssuer = endpointConfiguration.Endpoint.ToLower(),
                ValidateAudience = false,
                ClockSkew = TimeSpan.Zero
            };

            new JwtSecurityTokenHandler().ValidateToken(token, parameters, out _);
        }

        /// <summary>
        /// JWT segments are unpadded base64url. "-" and "_" map back to "+" and "/", and "=" is
        /// appended until the length is a multiple of four, so a 22-character segment gains "==" to
        /// reach 24.
        /// </summary>
        private static string FromBase64String(string input)
        {
            input = input.Replace('-', '+').Replace('_', '/');
            while (input.Length % 4 > 0)
            {
                input += '=';
            }
            var converted = Convert.FromBase64String(input);
            return Encoding.UTF8.GetString(converted);
        }
    }

    public class JwtToken
    {
        [JsonProperty("email")]
        public string Email { get; set; }

        [JsonProperty("http://schemas.xmlsoap.org/ws/2005/05/identity/claims/name")]
        public string Name { get; set; }
    }
}
