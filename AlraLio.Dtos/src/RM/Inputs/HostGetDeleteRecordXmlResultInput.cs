/*
 * Input for building a delete-record XML result: the Rm host URL, server and data server names,
 * context, the selected record as an untyped object, and the primary key names.
 */
namespace AlraLio.Dtos.RM.Inputs
{
    public class HostGetDeleteRecordXmlResultInput
    {
        public string RmHostUrl { get; set; }
        public string ServerName { get; set; }
        public string DataServerName { get; set; }
        public string Context { get; set; }
        public object SelectedRecord { get; set; }
        public string PrimaryKeyNames { get; set; }
    }
}
