/*
 * Form input for importing an environment: an uploaded file, the import mode, and optional
 * permission, database credential and target environment ids.
 */
using Microsoft.AspNetCore.Http;

namespace AlraLio.Dtos.IO
{
    public class ImportEnvironmentInput
    {
        public ImportEnvironmentMode ImportMode { get; set; }
        public long? UserGroupPermissionId { get; set; }
        public long? DatabaseCredentialId { get; set; }

        public long? EnvironmentId { get; set; }

        public IFormFile File { get; set; }
    }
}
