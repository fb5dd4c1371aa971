/*
 * Compares two directories by relative file name and, for names present on both sides, by content.
 * Compare lists each root's files, optionally recursively, as paths relative to that root, raises
 * FilesToCompare with the union of names, runs a FileCompareAction for every shared name, then
 * marks the remaining names as left-only or right-only. The outcome is cached in the instance:
 * AreEquals and Files throw until Compare finishes, and later calls return the cached result
 * without touching the disk.
 */
namespace AlraLio.Engine.IO.Internal;

public class DirectoryCompareAction(
    string leftDirectoryPath,
    string rightDirectoryPath,
    bool includeSubDirectories = false,
    string fileSearchPattern = FileSearchPatterns.AllFiles) :
    IDirectoryCompareResource
{
    /// <summary>
    /// Both fields stay null until Compare finishes, so a call that throws midway leaves nothing
    /// cached and a later call starts over.
    /// </summary>
    private IEnumerable<IDirectoryCompareFileResource>? _files;
    private bool? _areEquals;

    public event EventHandler<IEnumerable<string>>? FilesToCompare;
    public event EventHandler<string>? FileComparisonStarted;

    public bool AreEquals =>
        _areEquals ?? throw new InvalidOperationException("A action deve ser executada primeiro");

    public IEnumerable<IDirectoryCompareFileResource> Files =>
        _files ?? throw new InvalidOperationException("A action deve ser executada primeiro");

    /// <summary>
    /// Defaults to false here, unlike DirectoryCompareInput, which defaults to true.
    /// </summary>
    public bool IncludeSubDirectories { get; private set; } = includeSubDirectories;
    public string FileSearchPattern { get; private set; } = fileSearchPattern ?? throw new ArgumentNullException(nameof(fileSearchPattern));
    public string LeftDirectoryPath { get; private set; } = leftDirectoryPath ?? throw new ArgumentNullException(nameof(leftDirectoryPath));
    public string RightDirectoryPath { get; private set; } = rightDirectoryPath ?? throw new ArgumentNullException(nameof(rightDirectoryPath));

    public IDirectoryCompareResource Compare(
        CancellationToken cancellationToken = default)
    {
        if (_areEquals is not null) return this;
        cancellationToken.ThrowIfCancellationRequested();

        var (leftDirPath, leftFileNames) = GetDirectoryFiles(
            LeftDirectoryPath,
            FileSearchPattern,
            IncludeSubDirectories,
            cancellationToken);

        var (rightDirPath, rightFileNames) = GetDirectoryFiles(
            RightDirectoryPath,
            FileSearchPattern,
            IncludeSubDirectories,
            cancellationToken);

        var listResult = new List<DirectoryCompareFileResult>();

        // Union drops duplicates, giving each relative name once; names compare case-sensitively,
        // so "A.txt" and "a.txt" count as different files.
        var filesToCompare = leftFileNames.Union(rightFileNames).ToArray();

        FilesToCompare?.Invoke(this, filesToCompare);

        var existsInBoth = leftFileNames.Intersect(rightFileNames).ToArray();

        foreach (var fileName in existsInBoth)
        {
            FileComparisonStarted?.Invoke(this, fileName);

            var leftFilePath = Path.Combine(leftDirPath, fileName);
            var rightFilePath = Path.Combine(rightDirPath, fileName);
            var fileComparer = new FileCompareAction(leftFilePath, rightFilePath).Compare(cancellationToken);

            listResult.Add(new()
            {
                FileName = fileName,
                Result = fileComparer.AreEquals ? FileDiffResult.Identical : FileDiffResult.Different
            });
        }

        // This pass adds only names not already recorded by the content pass; a name missing from
        // the left list must have come from the right.
        foreach (var fileName in filesToCompare)
        {
            FileComparisonStarted?.Invoke(this, fileName);

            if (!listResult.Any(x => x.FileName == fileName))
            {
                listResult.Add(new()
                {
                    FileName = fileName,
                    Result = leftFileNames.Contains(fileName) ? FileDiffResult.ExistsOnlyAtLeft : FileDiffResult.ExistsOnlyAtRight
                });
            }
        }

        // All is true on an empty list, so two directories with no matching files compare as
        // equal.
        _areEquals = listResult.All(x => x.Result == FileDiffResult.Identical);
        _files = listResult;

        return this;
    }

    private static (string DirectoryPath, IEnumerable<string> FileNames) GetDirectoryFiles(
        string directoryPath,
        string searchPattern,
        bool withSubdirectories,
        CancellationToken cancellationToken)
    {
        cancellationToken.ThrowIfCancellationRequested();

        if (string.IsNullOrEmpty(directoryPath))
        {
            throw new ArgumentException(
                "Path do diretório não informado",
                nameof(directoryPath));
        }

        if (string.IsNullOrEmpty(searchPattern))
        {
            searchPattern = FileSearchPatterns.AllFiles;
        }

        if (!Directory.Exists(directoryPath))
        {
            throw new DirectoryNotFoundException(
                $"O diretório {directoryPath} não foi encontrado");
        }

        var directoryInfo = new DirectoryInfo(directoryPath);
        // Trailing separators are trimmed so that rootLength plus one skips the separator after
        // the root, e.g. root C:\data\ gives length 7 and C:\data\sub\a.txt becomes sub\a.txt.
        var rootLength = directoryInfo.FullName
            .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar)
            .Length;

        var files = directoryInfo
            .GetFiles(searchPattern, withSubdirectories ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly)
            .Select(x => x.FullName.Remove(0, rootLength + 1))
            .ToArray();

        // Returns the full root path so the caller can recombine it with the relative names.
        return (directoryInfo.FullName, files);
    }
}

/// <summary>
/// Mutable per-file record built inside Compare and exposed through Files.
/// </summary>
internal class DirectoryCompareFileResult :
    IDirectoryCompareFileResource
{
    public string FileName { get; set; }
    public FileDiffResult Result { get; set; }
}
