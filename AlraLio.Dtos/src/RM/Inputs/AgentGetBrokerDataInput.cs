/*
 * Paged broker-data query: an Rm host URL, a service descriptor, a login, a page index and page
 * size, and an Rm data server name.
 */
namespace AlraLio.Dtos.RM.Inputs
{
    public class AgentGetBrokerDataInput
    {
        public string RmHostUrl { get; set; }
        public string ServiceDescriptor { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public int PageIndex { get; set; }
        public int PageSize { get; set; }
        public string RmDataServerName { get; set; }
    }
}
