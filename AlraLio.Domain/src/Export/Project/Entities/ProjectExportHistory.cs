/*
 * Export history record for a project, adding four required flags (test case inclusion and three
 * masking choices) plus an optional link to the exported graph project.
 */
using System.ComponentModel.DataAnnotations;
using AlraLio.Domain.Activities.Project.Entities;
using AlraLio.Domain.Export.Entities;

namespace AlraLio.Domain.Export.Project.Entities
{
    public class ProjectExportHistory : ExportHistory
    {
        [Required]
        public bool WithTestCase { get; set; }

        [Required]
        public bool MaskUserAndPassword { get; set; }

        [Required]
        public bool MaskMock { get; set; }

        [Required]
        public bool MaskRequest { get; set; }
        public long? GraphProjectId { get; set; }
        public GraphProjectActivity GraphProject { get; set; }
    }
}
