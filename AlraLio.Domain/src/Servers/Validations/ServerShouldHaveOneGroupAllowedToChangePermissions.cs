/*
 * Requires a server to have at least one user-group permission entry with CanManagePermissions
 * set, reported under "UserGroupPermissions".
 */
using System.Linq;
using AlraLio.Core.Domain.Validation;
using AlraLio.Domain.Servers.Entities;

namespace AlraLio.Domain.Servers.Validations
{
    public class ServerShouldHaveOneGroupAllowedToChangePermissions : Validation<Server>
    {
        public override ValidationResult Validate(Server instance)
        {
            // An empty collection fails, and a null one makes Any throw.
            bool result = instance.UserGroupPermissions.Any(x => x.CanManagePermissions);

            return new ValidationResult(new ValidationItem("UserGroupPermissions",
                result,
                "Deve possuir ao menos um grupo permitido à editar permissões"));
        }
    }
}
