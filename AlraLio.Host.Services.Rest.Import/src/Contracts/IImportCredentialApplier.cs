/*
 * Declares a step that applies the credential choices from an import input to one exported
 * project.
 */
using AlraLio.Engine.Exports.Project.Dtos;
using AlraLio.Host.Services.Rest.Import.Inputs;

namespace AlraLio.Host.Services.Rest.Import.Contracts
{
    public interface IImportCredentialApplier
    {
        void Apply(ExportProjectOutput project, ImportGraphProjectInput input);
    }
}
