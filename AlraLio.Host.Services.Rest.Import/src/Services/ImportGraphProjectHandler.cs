/*
 * Imports one or more exported graph projects, one export at a time in collection order. For each
 * export, the schema is validated and the project is adjusted with the caller's permission group,
 * credentials and version. The project graph is then imported, and its test case is attached to
 * the imported project's activity header. A permission failure at any step is replaced by a fixed
 * not-allowed message, while other exceptions pass through unchanged. Exports already processed
 * before a failure are not rolled back here.
 */
namespace AlraLio.Host.Services.Rest.Import.Services
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using AlraLio.Domain.Activities.Project.Entities;
    using AlraLio.Engine.Exports.Project.Dtos;
    using AlraLio.Host.Contracts.Rest.Import.Contracts;
    using AlraLio.Host.Services.Rest.Import.Contracts;
    using AlraLio.Host.Services.Rest.Import.Inputs;
    using AlraLio.Domain.Identity.Services;

    public class ImportGraphProjectHandler : IImportGraphProjectHandler
    {
        private readonly IImportGraphProjectServices _importService;
        private readonly IImportTestCaseHandler _testCaseImporter;
        private readonly IGraphProjectInputModifier _graphProjectInputModifier;

        private readonly IGraphProjectImportSchemaValidator _schemaValidator;

        public ImportGraphProjectHandler(IImportGraphProjectServices importService,
            IImportTestCaseHandler testCaseImporter,
            IGraphProjectInputModifier graphProjectInputModifier,
            IGraphProjectImportSchemaValidator schemaValidator)
        {
            _importService = importService ?? throw new ArgumentNullException(nameof(importService));
            _testCaseImporter = testCaseImporter ?? throw new ArgumentNullException(nameof(testCaseImporter));
            _graphProjectInputModifier = graphProjectInputModifier ?? throw new ArgumentNullException(nameof(graphProjectInputModifier));
            _schemaValidator = schemaValidator ?? throw new ArgumentNullException(nameof(schemaValidator));
        }

        /// <summary>
        /// The order matters: validation comes before the project is touched, modification comes
        /// before the import so imported activities carry the credentials, and the test case comes
        /// last because it needs the header id that the import produces.
        /// </summary>
        public async Task ImportGraphProjectsAsync(ImportGraphProjectInput importProjectInput, ICollection<ExportResultDto> exportResultDtos)
        {
            try
            {
                foreach (var export in exportResultDtos)
                {
                    _schemaValidator.ValidateSchema(export);

                    var project = export.ExportedProject;

                    await ModifyGraphProjectAsync(importProjectInput, project);

                    GraphProjectActivity graphProject = await _importService.ImportAsync(project);

                    await _testCaseImporter.ImportAsync(project.TestCase, graphProject.ActivityHeaderId, importProjectInput.UserGroupPermissionId);
                }
            }
            catch (NotAllowedException)
            {
                // The new exception does not carry the caught one as its inner exception, so only
                // the fixed message reaches the caller.
                throw new NotAllowedException("O usuário não tem permissões para fazer essa operação");
            }
        }

        /// <summary>
        /// The same project object is later passed to the import, so any changes the modifier makes
        /// to it take effect there.
        /// </summary>
        private Task ModifyGraphProjectAsync(ImportGraphProjectInput importProjectInput, ExportProjectOutput project)
        {
            var modifyInput = new GraphProjectModifyInput {
                Project = project,
                UserGroupPermissionId = importProjectInput.UserGroupPermissionId,
                DatabaseCredentialId = importProjectInput.DatabaseCredentialId,
                GitRepositoryCredentialId = importProjectInput.GitRepositoryCredentialId,
                Version = importProjectInput.Version
            };

            return _graphProjectInputModifier.ApplyChangesAsync(modifyInput);
        }

    }
}
