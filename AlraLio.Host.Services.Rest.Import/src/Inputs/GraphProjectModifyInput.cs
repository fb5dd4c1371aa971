/*
 * Request model for modifying one exported project before import. It carries the permission id,
 * optional database and git repository credential ids, a version string, and the project itself.
 */
using AlraLio.Engine.Exports.Project.Dtos;

namespace AlraLio.Host.Services.Rest.Import.Inputs
{
    public class GraphProjectModifyInput
    {
        public long UserGroupPermissionId { get; set; }
        /// <summary>
        /// Nullable, so a request can leave either credential unset.
        /// </summary>
        public long? DatabaseCredentialId { get; set; }
        public long? GitRepositoryCredentialId { get; set; }
        public string Version { get; set; }
        public ExportProjectOutput Project { get; set; }
    }
}
