/*
 * Validates an environment's work directory, reported under the WorkDirectory property. When a
 * value is set, WinPath.IsLocal or UnixPath.IsLocal must accept it.
 */
using AlraLio.Abstractions.IO;
using AlraLio.Core.Domain.Validation;
using AlraLio.Domain.Environments.Entities;

namespace AlraLio.Domain.Environments.Validations
{
    public class EnvironmentWorkDirectoryValidations : Validation<EnvironmentSettings>
    {
        public override ValidationResult Validate(EnvironmentSettings instance)
        {
            return new ValidationResult(new ValidationItem(nameof(instance.WorkDirectory), IsLocal(instance.WorkDirectory), "A pasta de trabalho deve ser um path local absoluto"));
        }

        private bool IsLocal(string workDirectory)
        {
            // A null or empty directory is treated as not configured and passes without any path
            // check.
            if (string.IsNullOrEmpty(workDirectory)) return true;

            return WinPath.IsLocal(workDirectory) ||
                UnixPath.IsLocal(workDirectory);
        }
    }
}
