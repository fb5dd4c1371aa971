/*
 * Converts a ReadRecord SOAP response into a DataSet in two steps. First, the text of the first
 * ReadRecordResult element in the VALRELIN_NAMESPACE namespace is taken out of the envelope. Then
 * that text is read as a DataSet document. The class holds no state, which fits its singleton
 * registration.
 */
using System.Xml.Linq;
using System.Data;
using System.IO;
using System.Linq;
using AlraLio.Engine.Rm.Exceptions;

namespace AlraLio.Engine.Rm.RMHost.Services
{
    /// <summary>
    /// Class responsible for parsing RM readRecord XML, convert readRecordResult CDATA to DataSet object
    /// </summary>
    public class RMHostReadRecordDataSetParser : IRMHostReadRecordDataSetParser
    {
        #region Constants

        public const string VALRELIN_NAMESPACE = "http://www.valrelin.com/";
        public const string READ_RECORD_RESULT_ELEMENT = "ReadRecordResult";

        #endregion

        #region Public methods

        public DataSet Parse(string readRecordXml)
        {
            var readRecordResult = GetReadRecordResult(readRecordXml);
            return GetDataSetFromReadRecordResult(readRecordResult);
        }

        #endregion

        #region Private methods

        private string GetReadRecordResult(string readRecordXml)
        {
            // A malformed response throws XmlException from here, not wrapped.
            var xml = XDocument.Parse(readRecordXml);            
            var xmlns = (XNamespace)VALRELIN_NAMESPACE;

            // Descendants searches the whole document, so the element is found at any depth, but
            // only with the namespace-qualified name.
            var readRecordResultElement = xml.Descendants(xmlns + READ_RECORD_RESULT_ELEMENT).FirstOrDefault();

            if (readRecordResultElement == null)
            {
                throw new InvalidRMOperationXmlException("O xml de resposta do ReadRecord do processo informado é inválido.");
            }

            // Value yields the element's text content, so XML carried as CDATA or escaped text
            // comes back as a plain XML string.
            return readRecordResultElement.Value;
        }

        private DataSet GetDataSetFromReadRecordResult(string readRecordResultXml)
        {
            // Constraints are off so rows that break inferred keys or relations still load.
            var dataset = new DataSet { EnforceConstraints = false };
            using (var reader = new StringReader(readRecordResultXml))
            {
                // Auto mode uses an inline schema when the text carries one and otherwise infers
                // the tables from the data.
                dataset.ReadXml(reader, XmlReadMode.Auto);
            }
            // AcceptChanges marks every loaded row Unchanged, so callers see no pending changes.
            dataset.AcceptChanges();
            return dataset;
        }

        #endregion
    }
}
