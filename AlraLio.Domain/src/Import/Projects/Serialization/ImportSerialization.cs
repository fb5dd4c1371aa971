/*
 * Converts project export payloads to and from JSON with Newtonsoft.Json's default settings.
 */
using AlraLio.Engine.Exports.Project.Dtos;
using Newtonsoft.Json;

namespace AlraLio.Domain.Import.Projects.Serialization
{
    public class ImportSerialization : IImportSerialization
    {
        public ExportProjectOutput Deserialize(string json)
        {
            // Returns null when the JSON text is the literal null.
            return JsonConvert.DeserializeObject<ExportProjectOutput>(json);
        }

        public string Serialize(ExportProjectOutput exportProjectDto)
        {
            return JsonConvert.SerializeObject(exportProjectDto);
        }
    }
}
