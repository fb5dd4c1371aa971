/*
 * Generates and refreshes tokens for a user.
 */
using AlraLio.Domain.Identity.Entities;

namespace AlraLio.Domain.Auth.Services
{
    public interface ITokenGenerator
    {
        string GenerateToken(User user);
        string RefreshToken(User user);
    }
}
