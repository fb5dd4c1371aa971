using System.Xml.Linq;

namespace AlraLio.Engine.Rm.RMHost.Services
{
    /// <summary>
    /// Represents an AppServer parser for <see cref="XElement"/>.
    /// </summary>
    public interface IRMSoapEnvelopeParser
    {
        #region Public methods        

        /// <summary>
        /// Parse and returns the CData of XML.
        /// </summary>        
        XElement ParseCData(string xml, string responseName, string operationResultName);

        #endregion
    }
}
