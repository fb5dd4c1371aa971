namespace AlraLio.Abstractions.IO
{
    public enum DeleteDirectoryMode
    {
        /// <summary>Deletes only the directory's contents.</summary>
        KeepRoot = 0,
        /// <summary>Deletes the directory itself with its contents.</summary>
        RemoveRoot = 1,
    }
}
