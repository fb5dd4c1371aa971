/*
 * Maps the IFileComparer contract onto a fresh action per call, so nothing is cached between
 * calls. A null search pattern becomes the all-files pattern because the directory action's
 * constructor rejects null; an empty one is defaulted later.
 */
namespace AlraLio.Engine.IO.Internal;

public class FileComparerService :
    IFileComparer
{
    public IFileCompareResource Compare(
        IFileCompareInput input,
        CancellationToken cancellationToken) =>
        new FileCompareAction(
            leftFilePath: input.LeftFilePath,
            rightFilePath: input.RightFilePath)
        .Compare(cancellationToken);

    public IDirectoryCompareResource Compare(
        IDirectoryCompareInput input,
        CancellationToken cancellationToken) =>
        new DirectoryCompareAction(
            leftDirectoryPath: input.LeftDirectoryPath,
            rightDirectoryPath: input.RightDirectoryPath,
            includeSubDirectories: input.WithSubDirectories,
            fileSearchPattern: input.FileSearchPattern ?? FileSearchPatterns.AllFiles)
        .Compare(cancellationToken);
}
