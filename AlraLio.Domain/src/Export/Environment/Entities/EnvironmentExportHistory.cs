/*
 * Export history record for environment exports. It records whether variable values were mocked
 * and optionally links to one environment's settings.
 */
using System.ComponentModel.DataAnnotations;
using AlraLio.Domain.Export.Entities;
using AlraLio.Domain.Environments.Entities;

namespace AlraLio.Domain.Export.Environment.Entities
{
    public class EnvironmentExportHistory : ExportHistory
    {
        [Required]
        public bool MockVariablesValues { get; set; }

        public long? EnvironmentSettingsId { get; set; }
        public EnvironmentSettings EnvironmentSettings { get; set; }
    }
}
