/*
 * Declares an engine that loads query results into DataTables with GetDataTable and compares two
 * of them into a DbCompareResult.
 */
using System.Data;
using AlraLio.Common.Contracts;
using AlraLio.Core.Contracts;

namespace AlraLio.Engine.Common
{
	public interface IDataBaseCompareEngine : IAlraLioEngine
    {
        DbCompareResult CompareDataTables(DataTable resultDataTable, DataTable modelDataTable, string fieldsToIgnore);

        /// <summary>
        /// Takes DbTypeEnum, not this namespace's DataBaseType, to choose the database kind.
        /// </summary>
        DataTable GetDataTable(DbTypeEnum dbType, DBData data, string scriptSql, string name);
    }
}
