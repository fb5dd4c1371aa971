/*
 * Broker-data query with the same fields as AgentGetBrokerDataInput plus a ServerName; paging
 * starts at index 0 with size 30 unless set.
 */
namespace AlraLio.Dtos.RM.Inputs
{
    public class HostGetBrokerDataInput 
    {
        /// <summary>
        /// PageIndex already defaults to 0 as an int, which matches this constant.
        /// </summary>
        public const int DEFAULT_BROKER_PAGE_INDEX = 0;
        public const int DEFAULT_BROKER_PAGE_SIZE = 30;

        public string ServerName { get; set; }
        public string RmHostUrl { get; set; }
        public string ServiceDescriptor { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public string RmDataServerName { get; set; }
        public int PageIndex { get; set; } 
        public int PageSize { get; set; } = 30;
    }
}
