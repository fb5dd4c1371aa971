using AlraLio.Core.Domain.Services;
using AlraLio.Domain.Identity.Builders;
using AlraLio.Domain.Identity.Entities;

namespace AlraLio.Domain.Identity.Services
{
    /// <summary>
    /// Class that represents the user manager implementation
    /// </summary>
    public class UserManager
        : Manager<User, UserBuilder>, IUserManager
    {
        /// <summary>
        /// Initializes a new instance of the user manager
        /// </summary>
        /// <param name="services">Services object</param>
        public UserManager(IManagerServices<User, UserBuilder> services)
            : base(services)
        {
        }
    }
}
