/*
 * One file's relative name and its outcome within a directory comparison.
 */
namespace AlraLio.Engine.IO;

public interface IDirectoryCompareFileResource
{
    string FileName { get; }
    FileDiffResult Result { get; }
}
