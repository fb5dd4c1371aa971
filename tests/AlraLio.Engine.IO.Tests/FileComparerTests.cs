/*
 * Checks the engine's file comparer on files and directory trees built in fresh temp folders. Dir
 * writes the named files, creating subfolders as needed. Files are compared by content.
 * Directories are compared file by file, with results keyed by path relative to the root. The
 * search pattern and the sub-directory flag decide which files are compared, and missing paths
 * throw the matching IO exceptions.
 */
using System.IO;
using System.Linq;
using System.Threading;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace AlraLio.Engine.IO.Tests
{
    public class FileComparerTests
    {
        /// <summary>
        /// One comparer is shared by every test, since each test passes all its inputs explicitly.
        /// </summary>
        private static readonly IFileComparer Comparer =
            new ServiceCollection().AddEngineIO().BuildServiceProvider().GetRequiredService<IFileComparer>();

        /// <summary>
        /// Each call makes a new uniquely named temp root, so tests never see each other's files.
        /// </summary>
        private static string Dir(params (string Name, string Content)[] files)
        {
            var root = Directory.CreateTempSubdirectory("io-tests").FullName;
            foreach (var (name, content) in files)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(root, name)));
                File.WriteAllText(Path.Combine(root, name), content);
            }
            return root;
        }

        [Theory]
        [InlineData("abc", "abc", 0, true)]
        [InlineData("abc", "abd", 0, false)]
        [InlineData("abc", "abcd", 0, false)]
        [InlineData("x", "x", 2000, true)]
        [InlineData("x", "y", 2000, false)] // same length, differing only in the last 1024-byte chunk
        public void Compares_files_byte_by_byte(string left, string right, int padding, bool expected)
        {
            // Worked example: with padding 2000 each file is 2001 bytes, so the only differing
            // byte sits at offset 2000.
            var pad = new string('a', padding);
            var dir = Dir(("l.bin", pad + left), ("r.bin", pad + right));

            var result = Comparer.Compare(new FileCompareInput
            {
                LeftFilePath = Path.Combine(dir, "l.bin"),
                RightFilePath = Path.Combine(dir, "r.bin")
            }, CancellationToken.None);

            Assert.Equal(expected, result.AreEquals);
        }

        [Fact]
        public void Compares_directories_file_by_file()
        {
            // Five distinct paths exist across both sides: same, diff, onlyLeft, onlyRight and
            // sub/n. Hence the count of five.
            var left = Dir(("same.txt", "1"), ("diff.txt", "1"), ("onlyLeft.txt", "1"), ("sub/n.txt", "1"));
            var right = Dir(("same.txt", "1"), ("diff.txt", "2"), ("onlyRight.txt", "1"), ("sub/n.txt", "1"));

            var result = Comparer.Compare(new DirectoryCompareInput
            {
                LeftDirectoryPath = left,
                RightDirectoryPath = right
            }, CancellationToken.None);

            Assert.False(result.AreEquals);
            Assert.Equal(5, result.Files.Count());
            // Keys are relative paths, so the nested file's key uses the platform separator via
            // Path.Combine.
            var files = result.Files.ToDictionary(x => x.FileName, x => x.Result);
            Assert.Equal(FileDiffResult.Identical, files["same.txt"]);
            Assert.Equal(FileDiffResult.Different, files["diff.txt"]);
            Assert.Equal(FileDiffResult.ExistsOnlyAtLeft, files["onlyLeft.txt"]);
            Assert.Equal(FileDiffResult.ExistsOnlyAtRight, files["onlyRight.txt"]);
            // The nested file is reported even though WithSubDirectories is left unset in this
            // input.
            Assert.Equal(FileDiffResult.Identical, files[Path.Combine("sub", "n.txt")]);
        }

        [Theory]
        [InlineData("*.txt", false, true)]  // the differing .log and sub file are not searched
        [InlineData("*.txt", true, false)]  // the sub directory's file differs
        [InlineData(null, false, false)]    // no pattern means every file, so the .log differs
        public void Directory_search_pattern_and_sub_directories_choose_the_files(string pattern, bool withSub, bool expected)
        {
            // a.txt matches, while both x.log and sub/s.txt differ. Which of them get compared
            // decides the result.
            var left = Dir(("a.txt", "1"), ("x.log", "L"), ("sub/s.txt", "S"));
            var right = Dir(("a.txt", "1"), ("x.log", "R"), ("sub/s.txt", "T"));

            var result = Comparer.Compare(new DirectoryCompareInput
            {
                LeftDirectoryPath = left,
                RightDirectoryPath = right,
                FileSearchPattern = pattern,
                WithSubDirectories = withSub
            }, CancellationToken.None);

            Assert.Equal(expected, result.AreEquals);
        }

        [Fact]
        public void Missing_file_or_directory_throws()
        {
            // Only a.txt exists, so "missing" is absent both as a file and as a directory.
            var dir = Dir(("a.txt", "1"));
            var missing = Path.Combine(dir, "missing");

            Assert.Throws<FileNotFoundException>(() => Comparer.Compare(
                new FileCompareInput { LeftFilePath = Path.Combine(dir, "a.txt"), RightFilePath = missing },
                CancellationToken.None));
            // A missing directory throws DirectoryNotFoundException rather than the file
            // exception.
            Assert.Throws<DirectoryNotFoundException>(() => Comparer.Compare(
                new DirectoryCompareInput { LeftDirectoryPath = dir, RightDirectoryPath = missing },
                CancellationToken.None));
        }
    }
}
