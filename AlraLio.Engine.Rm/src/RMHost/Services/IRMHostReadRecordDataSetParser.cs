using System.Data;

namespace AlraLio.Engine.Rm.RMHost.Services
{
    /// <summary>
    /// Represents a RM readRecord XML parser for DataSet.
    /// </summary>
    public interface IRMHostReadRecordDataSetParser
    {
        #region Public methods

        /// <summary>
        /// Parses the XML returned by the readRecord method of the RM and returns a DataSet with the data.
        /// </summary>
        DataSet Parse(string readRecordXml);

        #endregion
    }
}
