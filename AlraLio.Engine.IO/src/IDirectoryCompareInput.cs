/*
 * Directory comparison settings: both roots, a search pattern, subdirectory inclusion.
 */
namespace AlraLio.Engine.IO;

public interface IDirectoryCompareInput
{
    string LeftDirectoryPath { get; set; }
    string RightDirectoryPath { get; set; }
    string FileSearchPattern { get; set; }
    bool WithSubDirectories { get; set; }
}
