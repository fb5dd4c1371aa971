/*
 * Issues signed JWTs for users. Each token is signed with HMAC-SHA256 over the UTF-8 bytes of the
 * configured secret. It uses the lower-cased endpoint as issuer and has no audience, which matches
 * what TokenValidator and HttpJwtCurrentUserResolver check when reading tokens back.
 */
using Microsoft.Extensions.Options;
using Microsoft.IdentityModel.Tokens;
using System;
using System.IdentityModel.Tokens.Jwt;
using System.Security.Claims;
using System.Text;
using AlraLio.Core;
using AlraLio.Domain.Auth.Services;
using AlraLio.Domain.Identity.Entities;

namespace AlraLio.Providers.AspNetCore.Identity.Services
{
    internal class TokenGenerator : ITokenGenerator
    {
        private readonly JwtTokenConfiguration _jwtConfiguration;
        private readonly EndpointConfiguration _endpointConfiguration;
        private readonly JwtSecurityTokenHandler _handler;

        public TokenGenerator(IOptions<JwtTokenConfiguration> options, IOptions<EndpointConfiguration> endpointOptions)
        {
            _jwtConfiguration = options?.Value ?? throw new ArgumentNullException(nameof(options));
            _endpointConfiguration = endpointOptions?.Value ?? throw new ArgumentNullException(nameof(endpointOptions));

            _handler = new JwtSecurityTokenHandler();
        }

        public string GenerateToken(User user)
        {
            if (user == null)
            {
                throw new ArgumentNullException(nameof(user));
            }

            // Lower-casing must stay in step with the validators, which compare against the
            // lower-cased endpoint.
            var issuer = _endpointConfiguration.Endpoint.ToLower();
            var key = _jwtConfiguration.Secret;
            var securityKey = new SymmetricSecurityKey(Encoding.UTF8.GetBytes(key));
            var signingCredentials = new SigningCredentials(securityKey, SecurityAlgorithms.HmacSha256);

            // The email claim is what HttpJwtCurrentUserResolver uses to find or create the user.
            var claims = new[]
            {
                new Claim(JwtRegisteredClaimNames.Sub, user.Id.ToString()),
                new Claim(ClaimTypes.Name, user.DisplayName),
                new Claim(JwtRegisteredClaimNames.Email, user.Email),
            };

            // Valid from now for twelve hours; validators use zero clock skew, so the token is
            // rejected as soon as it expires.
            var token = new JwtSecurityToken(issuer, null, claims, DateTime.Now, DateTime.Now.AddHours(12), signingCredentials);

            return _handler.WriteToken(token);
        }

        public string RefreshToken(User user)
        {
            throw new NotImplementedException();
        }
    }
}
