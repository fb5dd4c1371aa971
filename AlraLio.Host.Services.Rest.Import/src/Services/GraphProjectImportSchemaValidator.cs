/*
 * Rejects import payloads whose project tree lacks the minimum identifying data, throwing
 * InvalidImportSchemaException. The single-item overload checks the export result and then walks
 * the project and every nested subproject. The list overload rejects a null or empty list before
 * running the single-item check on each entry.
 */
using System.Collections.Generic;
using System.Linq;
using AlraLio.Engine.Exports.Project.Dtos;
using AlraLio.Host.Contracts.Rest.Import.Contracts;
using AlraLio.Host.Services.Rest.Import.Exceptions;

namespace AlraLio.Host.Services.Rest.Import.Services
{
    public class GraphProjectImportSchemaValidator : IGraphProjectImportSchemaValidator
    {
        public void ValidateSchema(ExportResultDto exportResult)
        {
            ThrowIfNullInput(exportResult);

            ValidateExportedProject(exportResult.ExportedProject);
        }

        private void ValidateExportedProject(ExportProjectOutput exportedProject)
        {
            // A project passes only with a positive Id and a header whose DisplayName is not
            // blank; an Id of 0 or -1 fails.
            if (exportedProject is null || exportedProject.Project == null || exportedProject.Project.Id <= 0 || exportedProject.Project.Header is null || string.IsNullOrWhiteSpace(exportedProject.Project.Header.DisplayName))
                throw new InvalidImportSchemaException("Schema de importação inválido.");

            // Recursion reaches subprojects at any depth, so one bad nested project fails the
            // whole import.
            if (!exportedProject.SubProjects.IsNullOrEmpty())
                foreach (ExportProjectOutput subProject in exportedProject.SubProjects)
                    ValidateExportedProject(subProject);

        }

        private void ThrowIfNullInput(ExportResultDto input)
        {
            if (input is null)
                throw new InvalidImportSchemaException("Nenhum conteúdo de projeto foi encontrado para importação.");
        }

        #region ImportMany

        public void ValidateSchema(IEnumerable<ExportResultDto> exportResults)
        {
            if (exportResults is null)
                throw new InvalidImportSchemaException("Nenhum conteúdo de projeto foi encontrado para importação.");

            // Any() and the foreach each enumerate the sequence, so a lazy source is evaluated
            // twice.
            if (!exportResults.Any())
                throw new InvalidImportSchemaException("A lista de projetos a importar está vazia.");

            foreach (ExportResultDto exportResult in exportResults)
                this.ValidateSchema(exportResult);
        }

        #endregion ImportMany
    }
}
