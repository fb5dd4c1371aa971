/*
 * Request model for an import. It carries the user group permission id, optional database and git
 * repository credential ids, a version string, and the exports to import.
 */
using AlraLio.Engine.Exports.Project.Dtos;
using System.Collections.Generic;

namespace AlraLio.Host.Services.Rest.Import.Inputs
{
    public class ImportGraphProjectInput
    {
        public long UserGroupPermissionId { get; set; }
        public long? DatabaseCredentialId { get; set; }
        public long? GitRepositoryCredentialId { get; set; }
        public string Version { get; set; }
        /// <summary>
        /// A lazily evaluated sequence may be enumerated more than once by consumers, so callers
        /// should pass a materialized collection.
        /// </summary>
        public IEnumerable<ExportResultDto> ProjectsToImport { get; set; }
    }
}
