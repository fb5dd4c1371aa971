/*
 * Default search pattern, substituted when a directory comparison gets none.
 */
namespace AlraLio.Engine.IO;

public static class FileSearchPatterns
{
    public const string AllFiles = "*.*";
}
