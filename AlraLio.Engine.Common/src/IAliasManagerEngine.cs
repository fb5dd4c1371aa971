/*
 * Declares an engine that creates and deletes database aliases, with each operation returning a
 * string.
 */
using System.Collections.Generic;
using AlraLio.Core.Contracts;

namespace AlraLio.Engine.Common
{
	public interface IAliasManagerEngine : IAlraLioEngine
	{
		/// <summary>
		/// customAliasTags is optional and is null when the caller omits it.
		/// </summary>
		string CreateAliasName(DataBaseType dataBaseType, string aliasName, string path, string fileName, string serverName, string dbName, string userName, string password, List<CustomAliasTag> customAliasTags = null);

		string DeleteAliasName(string aliasName, string fullAliasPath);
	} 
}
