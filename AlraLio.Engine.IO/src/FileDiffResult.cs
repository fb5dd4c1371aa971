/*
 * Per-file outcome of a directory comparison, keyed by relative name.
 */
namespace AlraLio.Engine.IO;

public enum FileDiffResult
{
    Identical,
    Different,
    ExistsOnlyAtLeft,
    ExistsOnlyAtRight
}
