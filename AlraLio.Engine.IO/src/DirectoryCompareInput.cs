/*
 * Settable input for a directory comparison; subdirectories are searched unless WithSubDirectories
 * is set false.
 */
namespace AlraLio.Engine.IO;

public class DirectoryCompareInput :
    IDirectoryCompareInput
{
    public string LeftDirectoryPath { get; set; }
    public string RightDirectoryPath { get; set; }
    public string FileSearchPattern { get; set; }
    public bool WithSubDirectories { get; set; } = true;
}
