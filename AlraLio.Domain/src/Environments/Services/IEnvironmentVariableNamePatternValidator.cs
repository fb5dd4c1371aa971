/*
 * Validates one environment variable name and reports the outcome as a result object.
 */
using AlraLio.Domain.Environments.Dtos;

namespace AlraLio.Domain.Environments.Services
{
    public interface IEnvironmentVariableNamePatternValidator
    {
        EnvironmentVariableNameValidationResult ValidateEnvironmentVariableName(string environmentVariableName);
    }
}
