namespace AlraLio.Dtos.RM.Inputs
{
    /// <summary>
    /// Builds save XML from the record read for SelectedRecord's keys; PrimaryKeyNames names the
    /// key fields to read from it.
    /// </summary>
    public class HostGetSaveRecordXmlResultInput
    {
        public string ServerName { get; set; }
        public string RmHostUrl { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public string DataServerName { get; set; }
        public string Context { get; set; }
        public object SelectedRecord { get; set; }
        public string PrimaryKeyNames { get; set; }
    }
}
