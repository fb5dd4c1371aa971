/*
 * Input for a sync restore: credentials, release, restore path and installers. All are set once in
 * the constructor and exposed through get-only properties.
 */
using System.Collections.Generic;

namespace AlraLio.Engine.Common.Restore
{
	public class SyncRestoreInput
	{
        public SyncRestoreInput(string email,
            string password,
            string release,
            string restorePath,
            IEnumerable<SyncRestoreInstallerInput> installers)
        {
            Email = email;
            Password = password;
            Release = release;
            RestorePath = restorePath;
            // Stores the sequence reference as given, so a lazily evaluated or later-changed
            // source is what readers of Installers see.
            Installers = installers;
        }

		public string Email { get; }

		public string Password { get; }

		public string Release { get; }

		public string RestorePath { get; }

        public IEnumerable<SyncRestoreInstallerInput> Installers { get; }
	}
}
