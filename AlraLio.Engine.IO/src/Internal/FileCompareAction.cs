/*
 * Decides whether two files hold identical bytes. Compare checks that both files exist, then reads
 * each file fully into memory, splits it into 1024-byte chunks, and compares chunk count and
 * last-chunk length before comparing byte by byte. The result is cached in the instance, so
 * AreEquals throws until Compare has run and repeat calls do no further I/O.
 */
using System.Linq;

namespace AlraLio.Engine.IO.Internal;

public class FileCompareAction :
    IFileCompareResource
{
    private const int _compareChunkSize = 1024;
    private bool? _areEquals;

    public bool AreEquals =>
        _areEquals ?? throw new InvalidOperationException(
            "A action deve ser executada primeiro");

    public string LeftFilePath { get; private set; }
    public string RightFilePath { get; private set; }

    public FileCompareAction(string leftFilePath, string rightFilePath)
    {
        LeftFilePath = leftFilePath ?? throw new ArgumentNullException(nameof(leftFilePath));
        RightFilePath = rightFilePath ?? throw new ArgumentNullException(nameof(rightFilePath));
    }

    public IFileCompareResource Compare(
        CancellationToken cancellationToken = default)
    {
        // A missing file throws before _areEquals is set, leaving the action uncompared.
        if (_areEquals is null)
        {
            CheckFileExists(LeftFilePath);
            CheckFileExists(RightFilePath);

            _areEquals = EqualBytes(
                LeftFilePath,
                RightFilePath,
                cancellationToken
                );
        }

        return this;
    }

    private static void CheckFileExists(string path)
    {
        if (!File.Exists(path))
        {
            throw new FileNotFoundException("Arquivo não encontrado " + path, path);
        }
    }

    private static bool EqualBytes(
        string leftPath,
        string rightPath,
        CancellationToken cancellationToken)
    {
        cancellationToken.ThrowIfCancellationRequested();

        var left = File
            .ReadAllBytes(leftPath)
            .Chunk(_compareChunkSize);

        var right = File
            .ReadAllBytes(rightPath)
            .Chunk(_compareChunkSize);

        var countLeft = left.Count();
        var countRight = right.Count();

        // Equal chunk counts plus equal last-chunk lengths mean equal total lengths: 2500 bytes
        // gives chunks of 1024, 1024 and 452, so a 2400-byte file (1024, 1024, 352) is rejected
        // here. Two empty files have no chunks, both sides are null, and the loop is skipped,
        // returning true.
        if (countLeft != countRight
            || left.LastOrDefault()?.Count() != right.LastOrDefault()?.Count())
        {
            return false;
        }

        for (var i = 0; i < countLeft; i++)
        {
            cancellationToken.ThrowIfCancellationRequested();

            var dataLeft = left.Skip(i).First().ToArray();
            var dataRight = right.Skip(i).First().ToArray();

            // Both chunks have the same length here, since only the last chunk can be shorter and
            // its length was already checked.
            for (var count = 0; count < dataLeft.Count(); count++)
            {
                if (dataLeft[count] != dataRight[count])
                {
                    return false;
                }
            }
        }

        return true;
    }
}
