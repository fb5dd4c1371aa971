/*
 * Common fields, where RMHostUrl is normalized by the builder to end in one slash.
 */
namespace AlraLio.Engine.Rm.RMHost.DataServers.Inputs;

public abstract class RmDataServerRequestInput
{
    public string RMHostUrl { get; set; }
    
    public string DataServerName { get; set; }
}
