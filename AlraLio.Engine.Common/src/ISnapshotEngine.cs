/*
 * Declares creating a named snapshot of a database over a given connection, and restoring that
 * database by snapshot name.
 */
using System.Data;
using AlraLio.Core.Contracts;

namespace AlraLio.Engine.Common
{
	public interface ISnapshotEngine : IAlraLioEngine
	{
		void Create(IDbConnection connection, string snapshotName, string dataBaseName, string physicalDbName, string fileName);

		void Restore(IDbConnection connection, string snapshotName, string dataBaseName);
	}
}
