using System.Text.RegularExpressions;

namespace AlraLio.Abstractions.IO
{
    /// <summary>Windows path rules, checked by text alone whatever the host system is.</summary>
    public static class WinPath
    {
        private const string Name = @"[^<>:""/\\|?*\x00-\x1F]+";
        private static readonly Regex Local = new Regex($@"^[A-Za-z]:[\\/]({Name}([\\/]{Name})*[\\/]?)?$");
        private static readonly Regex Unc = new Regex($@"^\\\\{Name}(\\{Name})+\\?$");
        private static readonly Regex InvalidFileNameChars = new Regex(@"[<>:""/\\|?*\x00-\x1F]");

        /// <summary>An absolute path: drive-rooted (C:\dir\file) or UNC (\\server\share\...).</summary>
        public static bool IsValid(string path) => IsLocal(path) || (path != null && Unc.IsMatch(path));

        /// <summary>An absolute drive-rooted path (C:\dir\file); UNC paths are not local.</summary>
        public static bool IsLocal(string path) => path != null && Local.IsMatch(path);

        /// <summary>Replaces every character Windows forbids in a file name with '_'.</summary>
        public static string SanitizeFilePath(string fileName) => InvalidFileNameChars.Replace(fileName, "_");
    }
}
