/*
 * Fluent builder for a CypressCommandDto, setting the executable, working directory, positional
 * arguments, and options with or without a value.
 */
using AlraLio.Abstractions.Patterns;
using AlraLio.Domain.Activities.Cypress.Dtos;
using System.Collections.Generic;

namespace AlraLio.Domain.Activities.Cypress.Services
{
    public interface ICypressCommandBuilder : IBuilder<CypressCommandDto>
    {
        ICypressCommandBuilder WithExecutable(string executable);
        ICypressCommandBuilder WithWorkingDirectory(string workingDirectory);
        ICypressCommandBuilder AddArgument(string value);
        ICypressCommandBuilder AddArguments(IEnumerable<string> values);
        ICypressCommandBuilder AddOption(string option);
        ICypressCommandBuilder AddOption(string option, string value);
    }
}
