/*
 * Single-file comparison result: both paths and whether their bytes matched.
 */
namespace AlraLio.Engine.IO;

public interface IFileCompareResource
{
    bool AreEquals { get; }
    string LeftFilePath { get; }
    string RightFilePath { get; }
}
