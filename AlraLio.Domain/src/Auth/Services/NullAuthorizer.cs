/*
 * An IAuthorizer that allows everything: Can always returns true and Check never throws, whatever
 * the user or permission names. It derives from Singleton<NullAuthorizer>.
 */
namespace AlraLio.Domain.Auth.Services
{
    using System.Diagnostics.CodeAnalysis;
    using Abstractions.Patterns;
    using Domain.Identity.Entities;

    [ExcludeFromCodeCoverage]
    public class NullAuthorizer : Singleton<NullAuthorizer>, IAuthorizer
    {
        #region [ utility ]

        public bool Can(User user, params string[] permissionNames)
        {
            return true;
        }

        public void Check(User user, params string[] permissionNames)
        {
        }

        #endregion
    }
}
