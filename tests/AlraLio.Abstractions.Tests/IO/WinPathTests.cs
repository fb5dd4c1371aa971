using AlraLio.Abstractions.IO;
using Xunit;

namespace AlraLio.Abstractions.Tests.IO
{
    public class WinPathTests
    {
        [Theory]
        [InlineData(@"C:\dir\file.txt", true, true, "C__dir_file.txt")]
        [InlineData(@"\\server\share\file.txt", true, false, "__server_share_file.txt")]
        [InlineData("CorporeRM", false, false, "CorporeRM")]
        [InlineData(@"C:\dir\a|b?.txt", false, false, "C__dir_a_b_.txt")]
        public void Rules(string path, bool valid, bool local, string sanitized)
        {
            Assert.Equal(valid, WinPath.IsValid(path));
            Assert.Equal(local, WinPath.IsLocal(path));
            Assert.Equal(sanitized, WinPath.SanitizeFilePath(path));
        }
    }
}
