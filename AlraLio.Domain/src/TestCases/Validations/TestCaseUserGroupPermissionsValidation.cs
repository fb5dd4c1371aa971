/*
 * Requires that at least one of a test case's user group permissions is an owner, according to
 * IsOwner.
 */
using AlraLio.Core.Domain.Validation;
using AlraLio.Domain.TestCases.Entities;
using System.Linq;

namespace AlraLio.Domain.TestCases.Validations
{
    internal class TestCaseUserGroupPermissionsValidation : Validation<TestCase>
    {
        public override ValidationResult Validate(TestCase instance)
        {
            var validation = new ValidationItem(
                nameof(TestCase.UserGroupPermissions),
                TestCaseUserGroupPermissionsHasAdmin(instance),
                "Deve possuir ao menos um grupo administrador"
                );

            return new ValidationResult(validation);
        }

        private bool TestCaseUserGroupPermissionsHasAdmin(TestCase instance)
            => instance.UserGroupPermissions.Any(x => x.IsOwner());
    }
}
