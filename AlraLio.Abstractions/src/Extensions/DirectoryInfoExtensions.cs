using System.IO;

namespace AlraLio.Abstractions.Extensions
{
    public static class DirectoryInfoExtensions
    {
        /// <summary>Copies every file and subdirectory of <paramref name="source"/> into <paramref name="target"/>, creating it and overwriting files of the same name.</summary>
        public static void CopyTo(this DirectoryInfo source, DirectoryInfo target)
        {
            target.Create();

            foreach (var file in source.GetFiles())
                file.CopyTo(Path.Combine(target.FullName, file.Name), true);

            foreach (var directory in source.GetDirectories())
                directory.CopyTo(target.CreateSubdirectory(directory.Name));
        }
    }
}
