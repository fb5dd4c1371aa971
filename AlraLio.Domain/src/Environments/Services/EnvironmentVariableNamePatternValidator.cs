/*
 * Checks a proposed environment variable name and returns a result holding a validity flag and a
 * Portuguese error message. Blank names and names containing either curly brace are rejected. Any
 * other name passes with an empty message.
 */
using System;
using System.Linq;
using AlraLio.Domain.Environments.Dtos;

namespace AlraLio.Domain.Environments.Services
{
    public class EnvironmentVariableNamePatternValidator : IEnvironmentVariableNamePatternValidator
    {
        public EnvironmentVariableNameValidationResult ValidateEnvironmentVariableName(string environmentVariableName)
        {
            var result = new EnvironmentVariableNameValidationResult
            {
                IsValid = true,
                ErrorMessage = string.Empty
            };

            // Whitespace-only names count as empty, so "  " fails here and the brace check never
            // runs.
            if (string.IsNullOrWhiteSpace(environmentVariableName))
            {
                result.IsValid = false;
                result.ErrorMessage = $"A variável de ambiente não pode ser nula ou vazia.";
            }
            else if (environmentVariableName.Contains("{") ||
                environmentVariableName.Contains("}"))
            {
                // For example, "db{host}" lands here, and the rejected name is echoed inside the
                // message.
                result.IsValid = false;
                result.ErrorMessage = $"O parâmetro '{environmentVariableName}' não pode conter os caracteres: '{{' e '}}'";
            }

            return result;
        }
    }
}
