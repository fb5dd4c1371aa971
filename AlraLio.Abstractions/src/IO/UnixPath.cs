namespace AlraLio.Abstractions.IO
{
    /// <summary>Unix path rules, checked by text alone whatever the host system is.</summary>
    public static class UnixPath
    {
        /// <summary>An absolute path: starts with '/' and holds no NUL.</summary>
        public static bool IsValid(string path) => !string.IsNullOrEmpty(path) && path[0] == '/' && path.IndexOf('\0') < 0;

        /// <summary>Every absolute Unix path names the local file tree.</summary>
        public static bool IsLocal(string path) => IsValid(path);
    }
}
