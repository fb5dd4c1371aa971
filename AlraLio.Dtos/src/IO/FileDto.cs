/*
 * File name paired with its content held as text.
 */
namespace AlraLio.Dtos.IO
{
    public class FileDto
    {
        public string Name { get; set; }
        public string Content { get; set; }
    }
}
