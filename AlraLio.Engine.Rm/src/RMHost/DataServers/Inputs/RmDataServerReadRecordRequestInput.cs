/*
 * Adds the key that the builder writes as a PrimaryKey element.
 */
namespace AlraLio.Engine.Rm.RMHost.DataServers.Inputs;

public class RmDataServerReadRecordRequestInput : RmDataServerContextRequestInput
{
    public string PrimaryKey { get; set; }
}
