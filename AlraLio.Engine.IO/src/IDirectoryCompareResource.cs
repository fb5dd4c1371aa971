/*
 * Directory comparison result with both roots and an outcome per file name.
 */
namespace AlraLio.Engine.IO;

public interface IDirectoryCompareResource
{
    bool AreEquals { get; }
    string LeftDirectoryPath { get; }
    string RightDirectoryPath { get; }
    IEnumerable<IDirectoryCompareFileResource> Files { get; }
}
