/*
 * Decides whether the current request's Authorization header holds a JWT that passes signature,
 * issuer and lifetime checks. The header is located, the token text is extracted by regex, and it
 * is validated with the same parameters the generator signs with. Each failing step throws, and
 * IsTokenValid turns any exception into false.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Options;
using Microsoft.IdentityModel.Tokens;
using System;
using System.IdentityModel.Tokens.Jwt;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using AlraLio.Core;

namespace AlraLio.Providers.AspNetCore.Identity.Services
{
    public class TokenValidator : ITokenValidator
    {
        public const string AUTHORIZATION_HEADER_KEY = "Authorization";
        /// <summary>
        /// Matches three dot-separated base64url segments anywhere in the header, so a "Bearer "
        /// prefix or other scheme word is skipped.
        /// </summary>
        public const string JWT_TOKEN_REGEX_PATTERN = @"([a-zA-Z0-9\-_]+\.[a-zA-Z0-9\-_]+\.[a-zA-Z0-9\-_]+)";

        private readonly JwtTokenConfiguration _jwtTokenConfiguration;
        private readonly IHttpContextAccessor _httpContextAccessor;
        private readonly EndpointConfiguration _endpointConfiguration;

        public TokenValidator(IOptions<JwtTokenConfiguration> jwtTokenConfiguration, IHttpContextAccessor httpContextAccessor, IOptions<EndpointConfiguration> endpointOptions)
        {
            _httpContextAccessor = httpContextAccessor ?? throw new ArgumentNullException(nameof(httpContextAccessor));
            _endpointConfiguration = endpointOptions?.Value ?? throw new ArgumentNullException(nameof(endpointOptions));
            _jwtTokenConfiguration = jwtTokenConfiguration?.Value ?? throw new ArgumentNullException(nameof(jwtTokenConfiguration));
        }

        public bool IsTokenValid()
        {
            try
            {
                var tokenString = GetAuthorizationHeaderToken();
                ThrowIfInvalidToken(tokenString);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private string GetAuthorizationHeaderToken()
        {
            var headers = _httpContextAccessor.HttpContext.Request.Headers;
            if (!HasRequestAuthorizationHeader(headers))
            {
                throw new UnauthorizedAccessException();
            }

            // If the header has several values, only the first is examined.
            var authorizationHeader = headers[AUTHORIZATION_HEADER_KEY].First();
            return GetToken(authorizationHeader);
        }

        private static bool HasRequestAuthorizationHeader(IHeaderDictionary headers)
        {
            return headers.Any() && headers.ContainsKey(AUTHORIZATION_HEADER_KEY);
        }

        private string GetToken(string authorizationHeader)
        {
            var jwtTokenRegex = new Regex(JWT_TOKEN_REGEX_PATTERN);
            if (!jwtTokenRegex.IsMatch(authorizationHeader))
            {
                throw new UnauthorizedAccessException();
            }

            // Only the first match is returned; for "Bearer a.b.c" that is "a.b.c".
            return jwtTokenRegex.Match(authorizationHeader).Value;
        }

        private void ThrowIfInvalidToken(string token)
        {
            var handler = new JwtSecurityTokenHandler();
            // Zero clock skew rejects a token the moment it expires. The audience is not checked
            // because generated tokens have none.
            var tokenValidationParameters = new TokenValidationParameters()
            {
                IssuerSigningKey = new SymmetricSecurityKey(Encoding.UTF8.GetBytes(_jwtTokenConfiguration.Secret)),
                ValidateIssuerSigningKey = true,
                ValidateLifetime = true,
                ValidateIssuer = true,
                ValidIssuer = _endpointConfiguration.Endpoint.ToLower(),
                ValidateAudience = false,
                ClockSkew = TimeSpan.Zero
            };

            SecurityToken validationResult;
            // The validated token is discarded; only the absence of an exception matters.
            handler.ValidateToken(token, tokenValidationParameters, out validationResult);
        }
    }
}
