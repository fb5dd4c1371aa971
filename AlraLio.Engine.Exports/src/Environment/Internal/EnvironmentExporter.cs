/*
 * Serializes each environment DTO to indented JSON and collects the results in memory as one file
 * per environment, named after its display name. The files are then passed together to the
 * injected compressor, whose zip bytes become the returned export file. The zip and its entries
 * are built entirely in memory, and the only state the exporter keeps is the compressor.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using AlraLio.Abstractions.IO;
using AlraLio.Dtos.Environments;
using AlraLio.Dtos.IO;
using AlraLio.Engine.Exports.Environment.Contracts;
using AlraLio.Providers.IO.Contracts;

namespace AlraLio.Engine.Exports.Environment.Internal
{
    public class EnvironmentExporter : IEnvironmentExporter
    {
        private readonly IMemoryFileCompressor _fileCompressor;

        public EnvironmentExporter(IMemoryFileCompressor fileCompressor)
        {
            // Failing here surfaces a missing registration when the exporter is built, not on the
            // first export.
            _fileCompressor = fileCompressor ?? throw new ArgumentNullException(nameof(fileCompressor));
        }

        public ExportFileDto Export(IEnumerable<EnvironmentDto> exportEnvironments, long exportHistoryId)
        {
            var environmentFilesToBeExported = new List<FileDto>();

            foreach (var exportEnvironment in exportEnvironments)
            {
                // TypeNameHandling.All writes a $type entry for each object and collection so
                // concrete types can be restored on read. Simple format leaves the assembly
                // version out of those names.
                var serializeSettinigs = new JsonSerializerSettings
                {
                    Formatting = Formatting.Indented,
                    TypeNameHandling = TypeNameHandling.All,
                    TypeNameAssemblyFormatHandling = TypeNameAssemblyFormatHandling.Simple
                };

                var json = JsonConvert.SerializeObject(exportEnvironment, serializeSettinigs);

                // Display names may hold characters a path cannot take, so they are sanitized
                // before use as an entry name.
                var fileName = WinPath.SanitizeFilePath(exportEnvironment.DisplayName);
                environmentFilesToBeExported.Add(new FileDto()
                {
                    Name = fileName + ".json",
                    Content = json
                });
            }

            // An empty input still reaches CreateZip, with an empty list.
            var zipFile = _fileCompressor.CreateZip(environmentFilesToBeExported);

            // For exportHistoryId 42 the file is named Export_Environments_42.zip.
            return new ExportFileDto()
            {
                FileName = $"Export_Environments_{exportHistoryId}.zip",
                ExportId = exportHistoryId,
                FileContent = zipFile.ZipContent,
            };
        }
    }
}
