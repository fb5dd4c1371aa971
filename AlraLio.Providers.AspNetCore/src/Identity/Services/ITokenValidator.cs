/*
 * Contract for checking whether the current request carries a valid token.
 */
using AlraLio.Domain.Identity.Entities;

namespace AlraLio.Providers.AspNetCore.Identity.Services
{
    public interface ITokenValidator
    {
        bool IsTokenValid();
    }
}
