/*
 * Flat read request holding the host, data server, key, context and credentials, which
 * RMDataServerReadRecordService splits into builder input and SOAP input.
 */
namespace AlraLio.Engine.Rm.RMHost.DataServers.Inputs;

public class ReadDataServerRecordInput
{
    public string DataServerName { get; set; }
    
    public string RmHostUrl { get; set; }
    
    public string PrimaryKey { get; set; }
    
    public string Context { get; set; }
    
    public string Username { get; set; }
    
    public string Password { get; set; }
}
