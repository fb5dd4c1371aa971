using System.ComponentModel.DataAnnotations;
using AlraLio.Domain.Activities.Entities;
using AlraLio.Engine.Activities.Meta;
using AlraLio.Engine.IO;

namespace AlraLio.Domain.Activities.IO.Entities
{
    /// <summary>
    /// Compares two files byte by byte and provides the comparison result as a resource.
    /// </summary>
    [ActivityType("IO.FileCompare", "Comparação de arquivos")]
    [ActivityResourceProvider(typeof(IFileCompareResource), "Recurso do resultado da comparação de arquivos", "file-compare-result")]
    public class FileCompareActivity : Activity, IFileCompareInput
    {
        /// <summary>
        /// The classic Windows MAX_PATH; the columns are shared with DirectoryCompareActivity.
        /// </summary>
        public const int PATH_MAX_LENGTH = 260;

        [Required, MaxLength(PATH_MAX_LENGTH)]
        public string LeftFilePath { get; set; }

        [Required, MaxLength(PATH_MAX_LENGTH)]
        public string RightFilePath { get; set; }
    }
}
