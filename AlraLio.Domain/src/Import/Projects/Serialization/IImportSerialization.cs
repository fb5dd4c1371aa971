/*
 * Converts an ExportProjectOutput to a JSON string and back, for project import.
 */
using AlraLio.Core.Domain.Contracts;
using AlraLio.Engine.Exports.Project.Dtos;

namespace AlraLio.Domain.Import.Projects.Serialization
{
    public interface IImportSerialization
    {
        ExportProjectOutput Deserialize(string json);
        string Serialize(ExportProjectOutput exportProjectDto);
    }
}
