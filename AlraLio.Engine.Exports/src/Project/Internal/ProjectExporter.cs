/*
 * Serializes each project tree to indented JSON and collects the results in memory as one file per
 * project, named after the project header's display name. Each tree is wrapped in an envelope
 * carrying a Guid drawn once per Export call. All files then go to the injected compressor, and
 * its zip bytes become the returned export file.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using AlraLio.Engine.Exports.Project.Contracts;
using AlraLio.Engine.Exports.Project.Dtos;
using AlraLio.Providers.IO.Contracts;
using AlraLio.Dtos.IO;
using AlraLio.Dtos.Activities.Generics;
using AlraLio.Abstractions.IO;

namespace AlraLio.Engine.Exports.Project.Internal
{
    public class ProjectExporter : IProjectExporter
    {
        private readonly IMemoryFileCompressor _fileCompressor;

        public ProjectExporter(IMemoryFileCompressor fileCompressor)
        {
            _fileCompressor = fileCompressor;
        }

        public ExportFileDto Export(IEnumerable<ExportProjectOutput> exportProjects, long exportHistoryId)
        {
            var projectFilesToBeExported = new List<FileDto>();

            // Drawn once before the loop, so every JSON file in one zip carries the same Guid.
            // This value is separate from exportHistoryId, which only names the zip.
            var fileExportId = Guid.NewGuid();

            foreach (var exportProject in exportProjects)
            {

                var json = SerializeExportedProject(fileExportId, exportProject);

                // The project is cast to ActivityDto to reach its Header display name, which is
                // then sanitized for use as a path.
                var sanitizedFileName = WinPath.SanitizeFilePath(((ActivityDto)exportProject.Project).Header.DisplayName);
                projectFilesToBeExported.Add(new FileDto()
                {
                    Name = sanitizedFileName + ".json",
                    Content = json
                });
            }

            var zipFile = _fileCompressor.CreateZip(projectFilesToBeExported);

            // For exportHistoryId 7 the file is named Export_Projects_7.zip.
            return new ExportFileDto()
            {
                FileName = $"Export_Projects_{exportHistoryId}.zip",
                ExportId = exportHistoryId,
                FileContent = zipFile.ZipContent,
            };
        }

        /// <summary>
        /// Uses the same settings as the environment exporter, so nested sub-projects, test cases
        /// and activities all get $type entries.
        /// </summary>
        private static string SerializeExportedProject(Guid fileExportId, ExportProjectOutput exportProject)
        {
            var exportTestCaseResult = new ExportResultDto();
            exportTestCaseResult.ExportId = fileExportId;
            exportTestCaseResult.ExportedProject = exportProject;

            var serializeSettinigs = new JsonSerializerSettings
            {
                Formatting = Formatting.Indented,
                TypeNameHandling = TypeNameHandling.All,
                TypeNameAssemblyFormatHandling = TypeNameAssemblyFormatHandling.Simple
            };

            var json = JsonConvert.SerializeObject(exportTestCaseResult, serializeSettinigs);
            
            return json;
        }
    }
}
