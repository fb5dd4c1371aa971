using AlraLio.Core.Domain.Services;
using AlraLio.Domain.Identity.Builders;
using AlraLio.Domain.Identity.Entities;

namespace AlraLio.Domain.Identity.Services
{
    /// <summary>
    /// Manager for users.
    /// </summary>
    public interface IUserManager : IManager<User, UserBuilder>
    {
    }
}
