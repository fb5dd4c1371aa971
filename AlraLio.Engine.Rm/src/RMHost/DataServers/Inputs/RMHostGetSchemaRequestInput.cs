/*
 * Schema request input, carrying only the host URL and data server name it inherits.
 */
namespace AlraLio.Engine.Rm.RMHost.DataServers.Inputs;

public class RMHostGetSchemaRequestInput : RmDataServerRequestInput
{
}
