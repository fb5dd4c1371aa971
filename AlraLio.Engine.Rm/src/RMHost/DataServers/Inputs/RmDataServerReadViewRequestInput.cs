/*
 * Adds the filter text that the builder writes as a Filtro element.
 */
namespace AlraLio.Engine.Rm.RMHost.DataServers.Inputs;

public class RmDataServerReadViewRequestInput : RmDataServerContextRequestInput
{
    public string Filter { get; set; }
}
