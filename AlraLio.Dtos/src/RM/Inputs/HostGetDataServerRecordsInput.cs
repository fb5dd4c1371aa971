using System.Collections.Generic;

namespace AlraLio.Dtos.RM.Inputs
{
    /// <summary>
    /// Host-side DataServer records read: the table comes from SchemaXml and Filters build its
    /// WHERE clause.
    /// </summary>
    public class HostGetDataServerRecordsInput
    {
        public string ServerName { get; set; }
        public string RmHostUrl { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public string DataServerName { get; set; }
        public string SchemaXml { get; set; }
        public string Context { get; set; }
        public ICollection<RmFilterDto> Filters { get; set; }
    }
}
