/*
 * Writes the environment settings into a Cypress working directory.
 */
using AlraLio.Engine.Activities.Environments;

namespace AlraLio.Domain.Activities.Cypress.Services
{
    public interface ICypressEnvironmentFileWriter
    {
        void Write(string workingDirectory, IEnvironmentSettings environment);
    }
}
