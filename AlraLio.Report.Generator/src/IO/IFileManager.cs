/*
 * Contract for turning a file path into prefixed Base64 text.
 */
namespace AlraLio.Report.Generator.IO
{
    public interface IFileManager
    {
        string GetFileAsBase64(string filePath);
    }
}
