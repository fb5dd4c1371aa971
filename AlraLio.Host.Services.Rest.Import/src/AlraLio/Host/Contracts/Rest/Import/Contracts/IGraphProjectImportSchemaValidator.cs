/*
 * Declares schema validation for exported project results, taking either a single export or a
 * sequence of them.
 */
using AlraLio.Engine.Exports.Project.Dtos;
using System.Collections.Generic;

namespace AlraLio.Host.Contracts.Rest.Import.Contracts
{
    public interface IGraphProjectImportSchemaValidator
    {
        void ValidateSchema(ExportResultDto exportResult);
        void ValidateSchema(IEnumerable<ExportResultDto> exportResults);
    }
}
