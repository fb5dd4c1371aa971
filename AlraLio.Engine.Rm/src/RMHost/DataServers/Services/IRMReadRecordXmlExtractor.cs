/*
 * Pulls the record element out of a read-record XML string.
 */
using System.Xml.Linq;

namespace AlraLio.Engine.Rm.RMHost.DataServers.Services
{
    public interface IRMReadRecordXmlExtractor
    {
        XElement ExtractRecordData(string readRecordXml);
    }
}
