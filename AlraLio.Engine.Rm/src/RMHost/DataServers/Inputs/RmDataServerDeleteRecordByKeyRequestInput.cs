/*
 * Adds the key that the builder writes as a PrimaryKey element.
 */
namespace AlraLio.Engine.Rm.RMHost.DataServers.Inputs;

public class RmDataServerDeleteRecordByKeyRequestInput : RmDataServerContextRequestInput
{
    public string PrimaryKey { get; set; }
}
