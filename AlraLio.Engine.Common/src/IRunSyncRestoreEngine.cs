/*
 * Declares two restore runs, CT and Coverage, each driven by the same RunSyncRestoreInput of
 * resource, release and path.
 */
using AlraLio.Core.Contracts;
using AlraLio.Engine.Common.Restore;

namespace AlraLio.Engine.Common
{
	public interface IRunSyncRestoreEngine : IAlraLioEngine
	{
		void RunSyncRestoreCT(RunSyncRestoreInput input);

		void RunSyncRestoreCoverage(RunSyncRestoreInput input);
	}
}
