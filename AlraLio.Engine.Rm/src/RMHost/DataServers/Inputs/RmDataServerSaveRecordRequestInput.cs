/*
 * Adds the record XML that the builder sends as CDATA inside the XML element.
 */
using System.Xml.Linq;

namespace AlraLio.Engine.Rm.RMHost.DataServers.Inputs;

public class RmDataServerSaveRecordRequestInput : RmDataServerContextRequestInput
{
    public XElement RecordData { get; set; }
}
