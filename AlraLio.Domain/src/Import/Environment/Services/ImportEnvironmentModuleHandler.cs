/*
 * Entry point for importing an uploaded environment file. It parses the file's JSON into an
 * environment description, then dispatches on the import mode. Create goes to the creator, which
 * makes a new environment, and Existing goes to the variable importer, which merges variables into
 * an existing one. The returned log is whatever that collaborator produced, and a mode that
 * matches neither branch returns an empty log.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using AlraLio.Domain.Import.Environment.Contracts;
using AlraLio.Domain.Import.Environment.Dtos;
using AlraLio.Dtos.Environments;
using AlraLio.Dtos.IO;
using AlraLio.Providers.IO.Contracts;

namespace AlraLio.Domain.Import.Environment.Services
{
    public class ImportEnvironmentModuleHandler : IImportEnvironmentModuleHandler
    {
        private readonly IEnvironmentCreator _environmentCreator;
        private readonly IEnvironmentVariableImporter _environmentVariableImporter;
        private readonly IJsonFileConverter _jsonFileConverter;

        public ImportEnvironmentModuleHandler
        (
            IEnvironmentCreator environmentCreator,
            IEnvironmentVariableImporter environmentVariableImporter,
            IJsonFileConverter jsonFileConverter
        )
        {
            _environmentCreator = environmentCreator ?? throw new ArgumentNullException(nameof(environmentCreator));
            _environmentVariableImporter = environmentVariableImporter ?? throw new ArgumentNullException(nameof(environmentVariableImporter));
            _jsonFileConverter = jsonFileConverter ?? throw new ArgumentNullException(nameof(jsonFileConverter));
        }

        public async Task<ICollection<ImportEnvironmentLog>> ImportEnvironmentsAsync(ImportEnvironmentInput input)
        {
            // Only a missing file is rejected here; a null input itself throws
            // NullReferenceException on this line.
            if (input.File == null) 
            {
                throw new ArgumentException($"Nenhum arquivo foi enviado para importação.");
            }

            // Parsing happens before the mode is checked, so the file is read for every mode,
            // including a mode that then does nothing.
            var exportDtoTest = _jsonFileConverter.JsonFileObject<EnvironmentDto>(input.File);
            var fullLog = new List<ImportEnvironmentLog>();
            // Create needs UserGroupPermissionId and Existing needs EnvironmentId. If the required
            // value is missing, reading .Value throws InvalidOperationException.
            if (input.ImportMode == ImportEnvironmentMode.Create)
            {
                // Creation is synchronous and is not awaited; the database credential id is passed
                // through as nullable and may be null.
                var creatingLog = _environmentCreator.CreateEnvironment(
                    exportDtoTest,
                    input.UserGroupPermissionId.Value,
                    input.DatabaseCredentialId
                );
                fullLog.AddRange(creatingLog);
            }
            else if (input.ImportMode == ImportEnvironmentMode.Existing)
            {
                var importingLog = await _environmentVariableImporter.ImportVariablesAsync(
                    input.EnvironmentId.Value,
                    exportDtoTest
                );
                fullLog.AddRange(importingLog);
            }

            return fullLog;
        }
    }

}
