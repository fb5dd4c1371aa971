/*
 * Adds the Contexto value that the builder sends for every derived request.
 */
namespace AlraLio.Engine.Rm.RMHost.DataServers.Inputs;

public class RmDataServerContextRequestInput : RmDataServerRequestInput
{
    public string Context { get; set; }
}
