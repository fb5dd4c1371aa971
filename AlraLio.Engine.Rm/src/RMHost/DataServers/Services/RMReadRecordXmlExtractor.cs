/*
 * Pulls the record XML out of a ReadRecord SOAP response by having the envelope parser read the
 * CDATA inside ReadRecordResult, under ReadRecordResponse.
 */
using System.Xml.Linq;
using AlraLio.Core;
using AlraLio.Engine.Rm.Exceptions;
using AlraLio.Engine.Rm.RMHost.Services;

namespace AlraLio.Engine.Rm.RMHost.DataServers.Services;

public class RMReadRecordXmlExtractor : IRMReadRecordXmlExtractor
{
    private readonly IRMSoapEnvelopeParser _parser;

    public RMReadRecordXmlExtractor(IRMSoapEnvelopeParser parser)
    {
        _parser = parser ?? throw new ArgumentNullException(nameof(parser));
    }

    public XElement ExtractRecordData(string readRecordXml)
    {
        try
        {
            return _parser.ParseCData(readRecordXml, "ReadRecordResponse", "ReadRecordResult");
        }
        catch (Exception e)
        {
            // Any parser failure becomes InvalidRMOperationXmlException. Only the original
            // exception's message text is kept, appended to the fixed message.
            throw new InvalidRMOperationXmlException("Erro ao extrair dados do XML do ReadRecord. Verifique se o XML está no formato correto. " + e.Message);
        }
    }
}
