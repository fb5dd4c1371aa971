/*
 * Declares a SQL Server manager that reports progress through PercentComplete. InitServer is the
 * only member that takes SmoParameters; backup and restore take no arguments.
 */
using System;
using System.Data;
using AlraLio.Core.Contracts;

namespace AlraLio.Engine.Common
{
	public interface ISmoManagerEngine : IAlraLioEngine
	{
		event EventHandler<SmoManagerEventArgs> PercentComplete;

		void InitServer(SmoParameters smoParameters);

		void BackupDatabase();

		void RestoreDatabase();

		DataSet ExecuteScriptWithResults(string sqlCommand);

		void ExecuteScript(string sqlCommand);
	}
}
