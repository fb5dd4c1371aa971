/*
 * Upload request for a graph project: several form files, a version string, a required permission
 * id, and optional database and Git credential ids.
 */
using System.Collections.Generic;
using Microsoft.AspNetCore.Http;

namespace AlraLio.Dtos.IO
{
    public class ImportGraphProjectInputDto
    {
        public long UserGroupPermissionId { get; set; }
        public long? DatabaseCredentialId { get; set; }
        public long? GitRepositoryCredentialId { get; set; }
        public string Version { get; set; }

        public List<IFormFile> Files { get; set; }

    }
}
