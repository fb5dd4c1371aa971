/*
 * Parses read-record XML into a DataSet.
 */
using System.Data;

namespace AlraLio.Engine.Rm.RMHost.Services
{
    public interface IRMHostReadRecordDataSetParser
    {
        DataSet Parse(string readRecordXml);
    }
}
