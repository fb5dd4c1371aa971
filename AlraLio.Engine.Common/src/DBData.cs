/*
 * Connection details for a database (server, database name and login), taken by
 * IDataBaseCompareEngine.GetDataTable.
 */
namespace AlraLio.Engine.Common
{
    public class DBData
	{
		public string ServerName { get; set; }

		public string DbName { get; set; }

		public string UserName { get; set; }

		public string Password { get; set; }
	}
}
