/*
 * Authorized endpoints that export environments as a zip download and import them from a form
 * upload. Export first checks that at least one environment id was posted, then returns the
 * handler's bytes as a file. Import runs the import handler, commits through the unit of work, and
 * returns the handler's logs. A failure on either path becomes a 400 with DefaultResponse.Failed.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using AlraLio.Core.Api;
using AlraLio.Core.Exceptions;
using AlraLio.Core.UoW;
using AlraLio.Domain.Export.Environment.Contracts;
using AlraLio.Domain.Import.Environment.Contracts;
using AlraLio.Dtos.IO;
using AlraLio.Engine.Exports.Environment.Dtos;

namespace AlraLio.Host.Controllers.Environment
{
    [Route("api/environment")]
    [ApiController]
    [Authorize]
    public class EnvironmentController : ControllerBase
    {
        private readonly IExportEnvironmentModuleHandler _exportEnvironmentModuleHandler;
        private readonly IImportEnvironmentModuleHandler _importEnvironmentModuleHandler;
        private readonly IUnitOfWork _unitOfWork;

        public EnvironmentController(IExportEnvironmentModuleHandler exportEnvironmentModuleHandler, IImportEnvironmentModuleHandler importEnvironmentModuleHandler, IUnitOfWork unitOfWork)
        {
            _exportEnvironmentModuleHandler = exportEnvironmentModuleHandler ?? throw new ArgumentNullException(nameof(exportEnvironmentModuleHandler));
            _importEnvironmentModuleHandler = importEnvironmentModuleHandler ?? throw new ArgumentNullException(nameof(importEnvironmentModuleHandler));
            _unitOfWork = unitOfWork ?? throw new ArgumentNullException(nameof(unitOfWork));
        }

        [HttpPost("export")]
        public async Task<IActionResult> Export([FromBody] ExportEnvironmentInput exportInput)
        {
            // A null body, a null id array and an empty array all get the same 400 before the
            // handler is called.
            if (exportInput == null || exportInput.EnvironmentIds == null || exportInput.EnvironmentIds.Length == 0)
            {
                return BadRequest(DefaultResponse.Failed("Nenhum projeto para exportar."));
            }

            try
            {
                ExportFileDto exportFileDto = await _exportEnvironmentModuleHandler.HandleExport(exportInput);
                // The handler supplies both the bytes and the download file name. The content type
                // is always application/zip.
                return File(exportFileDto.FileContent, "application/zip", exportFileDto.FileName);
            }
            catch (ValidationException ex)
            {
                return BadRequest(DefaultResponse.Failed(ex.Message, ex));
            }
            catch (Exception ex)
            {
                return BadRequest(DefaultResponse.Failed(ex.Message, ex));
            }
        }

        [HttpPost("import")]
        public async Task<IActionResult> Import([FromForm] ImportEnvironmentInput importInput)
        {
            try
            {
                var logs = await _importEnvironmentModuleHandler.ImportEnvironmentsAsync(importInput);
                // SaveChangesAsync runs only after the import handler completes without throwing,
                // so a failed import returns 400 without this commit.
                await _unitOfWork.SaveChangesAsync();
                return Ok(DefaultResponse.Success("Importação realizada com sucesso!", logs));
            }
            catch (Exception ex)
            {
                // Here the exception message is appended to a fixed prefix. Export instead uses
                // the bare exception message.
                return BadRequest(DefaultResponse.Failed("Erro ao processar importação: " + ex.Message, ex));
            }
        }
    }
}
