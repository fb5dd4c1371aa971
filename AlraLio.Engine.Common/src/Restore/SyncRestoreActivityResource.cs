/*
 * A settable record of the e-mail, password and restore path for a sync restore activity.
 */
namespace AlraLio.Engine.Common.Restore
{
    public class SyncRestoreActivityResource
    {
		public string Email { get; set; }

		public string Password { get; set; }

		public string RestorePath { get; set; }
	}
}
