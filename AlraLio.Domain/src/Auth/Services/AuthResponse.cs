/*
 * Wraps a ClaimsIdentity as the result of authentication. The constructor rejects null, so
 * ClaimsIdentity is always set.
 */
namespace AlraLio.Domain.Auth.Services
{
    using System;
    using System.Security.Claims;
    using Domain.Identity.Services;

    public class AuthResponse
    {
        public AuthResponse(ClaimsIdentity claimsIdentity)
        {
            this.ClaimsIdentity = claimsIdentity ?? throw new ArgumentNullException(nameof(claimsIdentity));
        }
        public ClaimsIdentity ClaimsIdentity { get; }
    }
}
