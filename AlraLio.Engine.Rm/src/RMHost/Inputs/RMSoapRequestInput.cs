/*
 * Everything the SOAP handler needs for one call. RMDataServerReadRecordService fills RMHostUrl
 * with the full endpoint and Timeout in milliseconds.
 */
namespace AlraLio.Engine.Rm.RMHost.Inputs;

public class RMSoapRequestInput
{
    public string RMHostUrl { get; set; }
    
    public string Username { get; set; }
    
    public string Password { get; set; }
    
    public string Action { get; set; }
    
    public string Envelope { get; set; }
    
    public int Timeout { get; set; }
}
