/*
 * Exposes the current User as a read-only property.
 */
using AlraLio.Domain.Identity.Entities;
using System.Security.Claims;

namespace AlraLio.Domain.Identity.Services
{
    public interface IUserContext
    {
        User CurrentUser { get; }
    }
}
