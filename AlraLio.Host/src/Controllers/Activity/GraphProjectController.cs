/*
 * Exposes HTTP endpoints for graph projects as files. Export packages the selected projects into a
 * zip download. Three import endpoints each parse the uploaded JSON files into ExportResultDto
 * objects and run the same file validation before acting. import-status reports which projects
 * were already imported, import-analyze runs the credential requirements analysis, and import runs
 * the import handler and then commits through the unit of work. Every failure comes back as 400
 * with a DefaultResponse built from a message and, in most branches, the exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using AlraLio.Core.Api;
using AlraLio.Core.Exceptions;
using AlraLio.Core.UoW;
using AlraLio.Dtos.IO;
using AlraLio.Engine.Exports.Project.Dtos;
using AlraLio.Domain.Export.Project.Contracts;
using AlraLio.Engine.Imports.Services;
using AlraLio.Host.Services.Rest.Import.Contracts;
using AlraLio.Host.Services.Rest.Import.Inputs;
using AlraLio.Host.Contracts.Rest.Import.Contracts;
using AlraLio.Providers.IO.Contracts;
using AlraLio.Domain.Import.Projects.ValueObjects;

namespace AlraLio.Host.Controllers.Activity
{
    [Route("api/activity/graph-project")]
    public class GraphProjectController : ActivityBaseController
    {
        private readonly IImportGraphProjectHandler _importGraphProjectHandler;
        private readonly IUnitOfWork _unitOfWork;
        private readonly IJsonFileConverter _jsonFileConverter;
        private readonly IExportProjectModuleHandler _exportProjectModuleHandler;
        private readonly IGraphProjectImportStatusService _graphProjectImportStatus;
        private readonly IFileImportValidator _fileImportValidator;
        private readonly IImportCredentialRequirementsService _credentialRequirementsService;

        public GraphProjectController(
            IImportGraphProjectHandler importGraphProjectHandler,
            IUnitOfWork unitOfWork,
            IJsonFileConverter jsonFileConverter,
            IExportProjectModuleHandler exportProjectModuleHandler,
            IGraphProjectImportStatusService graphProjectImportStatus,
            IFileImportValidator fileImportValidator,
            IImportCredentialRequirementsService credentialRequirementsService)
        {
            _importGraphProjectHandler = importGraphProjectHandler ?? throw new ArgumentNullException(nameof(importGraphProjectHandler));
            _unitOfWork = unitOfWork ?? throw new ArgumentNullException(nameof(unitOfWork));
            _jsonFileConverter = jsonFileConverter ?? throw new ArgumentNullException(nameof(jsonFileConverter));
            _exportProjectModuleHandler = exportProjectModuleHandler ?? throw new ArgumentNullException(nameof(exportProjectModuleHandler));
            _graphProjectImportStatus = graphProjectImportStatus ?? throw new ArgumentNullException(nameof(graphProjectImportStatus));
            _fileImportValidator = fileImportValidator ?? throw new ArgumentNullException(nameof(fileImportValidator));
            _credentialRequirementsService = credentialRequirementsService ?? throw new ArgumentNullException(nameof(credentialRequirementsService));
        }

        [HttpPost("export")]
        public async Task<IActionResult> Export([FromBody] ExportProjectArgumentsDto exportArguments)
        {
            // A null body, a null list or an empty list all return 400 before the handler runs.
            // ExportInput itself is not checked here.
            if (exportArguments == null || exportArguments.Projects == null || exportArguments.Projects.Count == 0)
            {
                return BadRequest(DefaultResponse.Failed("Nenhum projeto para exportar."));
            }
            try
            {
                ExportFileDto exportFile = await _exportProjectModuleHandler.HandleExport(exportArguments.ExportInput, exportArguments.Projects);
                return File(exportFile.FileContent, "application/zip", exportFile.FileName);
            }
            catch (ValidationException ex)
            {
                // Both catch blocks build the same 400 from the exception message. The
                // ValidationException branch is separate but behaves the same as the general one.
                return BadRequest(DefaultResponse.Failed(ex.Message, ex));
            }
            catch (Exception ex)
            {
                return BadRequest(DefaultResponse.Failed(ex.Message, ex));
            }
        }

        [HttpPost("import-status")]
        public async Task<IActionResult> ImportStatus([FromForm] GraphProjectStatusInput input)
        {
            try
            {
                // Files are converted before validation, so malformed JSON fails inside the
                // converter. It then lands in the catch as a 400 with the generic message.
                IEnumerable<ExportResultDto> fileContents = _jsonFileConverter.JsonFilesToListOfObjects<ExportResultDto>(input.Files);
                _fileImportValidator.ValidateFiles(fileContents);
                // Nothing is saved on this path, so no SaveChangesAsync follows the status lookup.
                IEnumerable<AlreadyImportedGraphProject> projectStatuses = await _graphProjectImportStatus.GetAlreadyImported(fileContents);
                return Ok(DefaultResponse.Success("Verificação realizada com sucesso", projectStatuses));
            }
            catch (Exception ex)
            {
                return BadRequest(DefaultResponse.Failed("Erro ao processar verificação", ex));
            }
        }

        [HttpPost("import-analyze")]
        public IActionResult ImportAnalyze([FromForm] GraphProjectAnalyzeInput input)
        {
            try
            {
                IEnumerable<ExportResultDto> fileContents = _jsonFileConverter.JsonFilesToListOfObjects<ExportResultDto>(input.Files);
                _fileImportValidator.ValidateFiles(fileContents);
                // Analyze is called synchronously and no save follows, so this action is not async
                // and does not use the unit of work.
                ImportCredentialRequirementsResultDto response = _credentialRequirementsService.Analyze(fileContents);
                return Ok(DefaultResponse.Success("Análise realizada com sucesso", response));
            }
            catch (Exception ex)
            {
                return BadRequest(DefaultResponse.Failed("Erro ao analisar arquivos de importação", ex));
            }
        }

        [HttpPost("import")]
        public async Task<IActionResult> Import([FromForm] ImportGraphProjectInputDto importDto)
        {
            try
            {
                // ToList materializes the converted files once. The same list is validated, placed
                // in ProjectsToImport and passed again as the handler's second argument, so all
                // three uses share one list instead of re-enumerating the converter's sequence.
                List<ExportResultDto> fileContents = _jsonFileConverter.JsonFilesToListOfObjects<ExportResultDto>(importDto.Files).ToList();
                _fileImportValidator.ValidateFiles(fileContents);
                ImportGraphProjectInput inputImportProject = new ImportGraphProjectInput()
                {
                    DatabaseCredentialId = importDto.DatabaseCredentialId,
                    GitRepositoryCredentialId = importDto.GitRepositoryCredentialId,
                    UserGroupPermissionId = importDto.UserGroupPermissionId,
                    Version = importDto.Version,
                    ProjectsToImport = fileContents
                };

                await _importGraphProjectHandler.ImportGraphProjectsAsync(inputImportProject, fileContents);
                // SaveChangesAsync runs only after the handler completes. If the handler throws,
                // the catch returns 400, and this action never reaches its SaveChangesAsync call.
                await _unitOfWork.SaveChangesAsync();

                // The success response carries null as its payload, because the handler call
                // yields no value to return.
                return Ok(DefaultResponse.Success("Importação realizada com sucesso", null));
            }
            catch (Exception ex)
            {
                return BadRequest(DefaultResponse.Failed("Erro ao processar importação", ex));
            }
        }
    }
}
