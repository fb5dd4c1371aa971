/*
 * Reads a whole file and returns its bytes as Base64 text prefixed with "base64:", the form the
 * header builder passes to AddImage.
 */
namespace AlraLio.Report.Generator.IO
{
    public class FileManager : IFileManager
    {
        public string GetFileAsBase64(string filePath)
        {
            byte[] fileBytes = File.ReadAllBytes(filePath);
            string fileBase64 = Convert.ToBase64String(fileBytes);
            return "base64:" + fileBase64;
        }
    }
}
