/*
 * Compares either two files or two directories, each overload taking a cancellation token.
 */
namespace AlraLio.Engine.IO;

public interface IFileComparer
{
    IFileCompareResource Compare(
        IFileCompareInput input,
        CancellationToken cancellationToken);

    IDirectoryCompareResource Compare(
        IDirectoryCompareInput input,
        CancellationToken cancellationToken);
}
