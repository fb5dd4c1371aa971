/*
 * Holds the outcome of checking an environment variable name: a validity flag and an error
 * message.
 */
namespace AlraLio.Domain.Environments.Dtos
{
    public class EnvironmentVariableNameValidationResult
    {
        public bool IsValid { get; set; }

        public string ErrorMessage { get; set; }
    }
}
