/*
 * Request data for fetching a compare mock: target server, SQL query and database credential id.
 */
namespace AlraLio.Host.Services.Activities.Rdb.Inputs
{
    public class RdbCompareGetMockInput
    {
        public string ServerName { get; set; }
        public string Query { get; set; }
        public long DatabaseCredentialId { get; set; }
    }
}
