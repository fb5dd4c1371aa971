/*
 * Contract for the two file paths a single comparison reads.
 */
namespace AlraLio.Engine.IO;

public interface IFileCompareInput
{
    string LeftFilePath { get; set; }
    string RightFilePath { get; set; }
}
