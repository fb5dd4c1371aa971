namespace AlraLio.Abstractions.IO
{
    public interface IFileSystem
    {
        bool FileExists(string path);
        string ReadAllText(string path);
        void WriteAllText(string path, string contents);
        /// <summary>A missing directory is left as it is.</summary>
        void DeleteDirectory(string path, DeleteDirectoryMode mode = DeleteDirectoryMode.KeepRoot);
    }
}
