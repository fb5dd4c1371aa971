using System.ComponentModel.DataAnnotations;
using AlraLio.Domain.Activities.Entities;
using AlraLio.Engine.Activities.Meta;
using AlraLio.Engine.IO;

namespace AlraLio.Domain.Activities.IO.Entities
{
    /// <summary>
    /// Compares the files of two directories by relative name and provides the result as a
    /// resource.
    /// </summary>
    [ActivityType("IO.DirectoryCompare", "Comparação de diretórios")]
    [ActivityResourceProvider(typeof(IDirectoryCompareResource), "Recurso do resultado da comparação de diretórios", "directory-compare-result")]
    public class DirectoryCompareActivity : Activity, IDirectoryCompareInput
    {
        public const int FILESEARCHPATTERN_MAX_LENGTH = 32;

        [Required, MaxLength(FileCompareActivity.PATH_MAX_LENGTH)]
        public string LeftDirectoryPath { get; set; }

        [Required, MaxLength(FileCompareActivity.PATH_MAX_LENGTH)]
        public string RightDirectoryPath { get; set; }

        /// <summary>
        /// False compares the top directories only.
        /// </summary>
        public bool WithSubDirectories { get; set; }

        /// <summary>
        /// Empty means every file ("*.*").
        /// </summary>
        [MaxLength(FILESEARCHPATTERN_MAX_LENGTH)]
        public string FileSearchPattern { get; set; }
    }
}
