using System;
using System.IO;

namespace AlraLio.Abstractions.IO
{
    public static class AlraLioDirectory
    {
        /// <summary>Creates a new folder named prefix_random under the system temp folder and returns its path.</summary>
        public static string TempRandom(string prefix)
            => Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), $"{prefix}_{Guid.NewGuid():N}")).FullName;
    }
}
