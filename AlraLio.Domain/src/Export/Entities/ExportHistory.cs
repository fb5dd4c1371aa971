/*
 * Abstract persisted record of one export run, holding its status, download flag, file name,
 * export version, message and export timestamp. Length limits are public constants reused by the
 * MaxLength attributes, with the same numbers repeated in the error texts.
 */
using AlraLio.Core.Domain.Entities;
using AlraLio.Domain.Export.ValueObjects;
using System;
using System.ComponentModel.DataAnnotations;

namespace AlraLio.Domain.Export.Entities
{
    public abstract class ExportHistory : Entity
    {
        public string Discriminator { get; set; }
        public const int EXPORT_VERSION_MAX_LENGTH = 16;
        [MaxLength(EXPORT_VERSION_MAX_LENGTH, ErrorMessage = "O tamanho máximo da versão de exportação é 16 caracteres")]
        public string ExportVersion { get; set; }

        public string Message { get; set; }

        public const int FILENAME_MAX_LENGTH = 256;
        [MaxLength(FILENAME_MAX_LENGTH, ErrorMessage = "O tamanho máximo do nome do arquivo de exportação é 256 caracteres")]
        public string FileName { get; set; }

        [Required]
        public ExportingStatus Status { get; set; }

        [Required]
        public bool AlreadyDownloaded { get; set; }

        /// <summary>
        /// Stays null until an export completes. ExportEnvironmentModuleHandler fills it with
        /// DateTime.UtcNow on success.
        /// </summary>
        public DateTime? ExportedAt { get; set; }
    }
}
