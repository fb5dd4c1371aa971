/*
 * Describes one installer by name and path, with an optional version and full name; the longer
 * constructors chain to the two-argument one.
 */
namespace AlraLio.Engine.Common.Restore
{
	public class SyncRestoreInstallerInput
	{
        public SyncRestoreInstallerInput(string name, string path)
        {
            Name = name;
            Path = path;
        }

        /// <summary>
        /// Runs the two-argument constructor first, then sets Version; FullName keeps its
        /// initializer value.
        /// </summary>
        public SyncRestoreInstallerInput(string name, string path, string version)
            :this(name, path)
        {
            Version = version;
        }

        public SyncRestoreInstallerInput(string name, string path, string version, string fullName)
            : this(name, path)
        {
            Version = version;
            FullName = fullName;
        }

		/// <summary>
		/// Version and FullName start as string.Empty rather than null, so the two-argument
		/// constructor leaves them empty; passing null to a longer constructor stores null.
		/// </summary>
		public string Version { get; set; } = string.Empty;

        public string FullName { get; set; } = string.Empty;

        public string Path { get; set; }

		public string Name { get; set; }
	}
}
