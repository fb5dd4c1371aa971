/*
 * Round-trips exports through a zip into import validation. The project and environment exporters
 * zip one JSON file per item. Unzip turns each entry into an uploaded file, and JsonFileConverter
 * reads the files back into DTOs. For projects, FileImportValidator then checks that the files
 * belong to one export. The tests pin the zip name, the per-item file names and the values read
 * back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using AlraLio.Dtos.Activities.Headers;
using AlraLio.Dtos.Activities.Projects;
using AlraLio.Dtos.Environments;
using AlraLio.Dtos.Generics;
using AlraLio.Dtos.IO;
using AlraLio.Engine.Exports.Environment.Internal;
using AlraLio.Engine.Exports.Project.Dtos;
using AlraLio.Engine.Exports.Project.Internal;
using AlraLio.Engine.Imports.Services;
using AlraLio.Providers.IO;
using Microsoft.AspNetCore.Http;
using Xunit;

namespace AlraLio.Engine.Exports.Tests
{
    public class ExportImportTests
    {
        /// <summary>
        /// A minimal project whose only set value is its display name, which also drives its file
        /// name.
        /// </summary>
        private static ExportProjectOutput Project(string name)
            => new ExportProjectOutput { Project = new GraphProjectActivityDto { Header = new ActivityHeaderDto { DisplayName = name } } };

        // Unzips the export into uploaded files, as the Host receives them.
        private static List<IFormFile> Unzip(ExportFileDto export)
        {
            var files = new List<IFormFile>();
            using var zip = new ZipArchive(new MemoryStream(export.FileContent));
            foreach (var entry in zip.Entries)
            {
                // Each entry is copied into its own stream because the archive is disposed when
                // Unzip returns, while the FormFile still reads its content later. That is also
                // why this stream is left open.
                var content = new MemoryStream();
                using (var stream = entry.Open()) stream.CopyTo(content);
                // The entry's full name becomes the uploaded file name, so the tests can check how
                // item names were turned into file names.
                files.Add(new FormFile(content, 0, content.Length, "files", entry.FullName));
            }
            return files;
        }

        private static List<ExportResultDto> Read(List<IFormFile> files)
            => new JsonFileConverter().JsonFilesToListOfObjects<ExportResultDto>(files).ToList();

        [Fact]
        public void ExportedProjectsPassImportValidation()
        {
            // Worked example: with export number 7 the zip is named Export_Projects_7.zip.
            var export = new ProjectExporter(new MemoryFileCompressor()).Export(new[] { Project("Proj: A/B"), Project("Other") }, 7);

            var files = Unzip(export);
            var projects = Read(files);
            new FileImportValidator().ValidateFiles(projects);

            Assert.Equal("Export_Projects_7.zip", export.FileName);
            // Worked example: "Proj: A/B" becomes "Proj_ A_B.json", because the colon and slash
            // turn into underscores while the space stays. Files come back in the order the
            // projects were given.
            Assert.Equal(new[] { "Proj_ A_B.json", "Other.json" }, files.Select(f => f.FileName));
            // The display name inside the JSON keeps the characters that were replaced in the file
            // name.
            Assert.Equal("Proj: A/B", projects[0].ExportedProject.Project.Header.DisplayName);
        }

        [Fact]
        public void FilesFromDifferentExportsOrWithoutIdFailValidation()
        {
            var exporter = new ProjectExporter(new MemoryFileCompressor());
            var first = Read(Unzip(exporter.Export(new[] { Project("A") }, 1)));
            var second = Read(Unzip(exporter.Export(new[] { Project("B") }, 2)));
            var validator = new FileImportValidator();

            // Files from two separate Export calls are refused together, so each call stamps its
            // files with its own export id.
            Assert.Throws<InvalidOperationException>(() => validator.ValidateFiles(first.Concat(second)));
            // A lone file whose export id is cleared also fails validation.
            first[0].ExportId = Guid.Empty;
            Assert.Throws<InvalidOperationException>(() => validator.ValidateFiles(first));
        }

        [Fact]
        public void ExportedEnvironmentReadsBack()
        {
            // The pipe in the name is expected to become an underscore in the file name, and the
            // custom key-value list must survive the round trip.
            var environment = new EnvironmentDto { DisplayName = "Env|1", Custom = new List<StringKeyValueDto> { new("key", "value") } };

            var export = new EnvironmentExporter(new MemoryFileCompressor()).Export(new[] { environment }, 3);

            // Assert.Single also proves that one environment yields exactly one zip entry.
            var file = Assert.Single(Unzip(export));
            var read = new JsonFileConverter().JsonFileObject<EnvironmentDto>(file);
            Assert.Equal("Export_Environments_3.zip", export.FileName);
            Assert.Equal("Env_1.json", file.FileName);
            Assert.Equal("value", Assert.Single(read.Custom).Value);
        }
    }
}
