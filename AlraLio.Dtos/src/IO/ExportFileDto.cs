/*
 * An exported file's name and bytes, tagged with the export's numeric id.
 */
namespace AlraLio.Dtos.IO
{
    public class ExportFileDto
    {
        public long ExportId { get; set; }
        public string FileName { get; set; }
        public byte[] FileContent { get; set; }
    }
}
