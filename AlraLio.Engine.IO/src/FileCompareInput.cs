/*
 * Settable pair of file paths that a file comparison reads.
 */
namespace AlraLio.Engine.IO;

public class FileCompareInput :
    IFileCompareInput
{
    public string LeftFilePath { get; set; }
    public string RightFilePath { get; set; }
}
