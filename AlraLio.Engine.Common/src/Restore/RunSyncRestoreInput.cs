/*
 * Input to both IRunSyncRestoreEngine runs: a resource exchange plus a release string and a path.
 */
using AlraLio.Core.Contracts;

namespace AlraLio.Engine.Common.Restore
{
	public class RunSyncRestoreInput
	{
		public IResourceExchange JsonResource { get; set; }

		public string Release { get; set; }

		public string Path { get; set; }
	}
}
