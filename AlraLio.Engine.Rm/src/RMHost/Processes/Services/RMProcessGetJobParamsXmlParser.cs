/*
 * Turns a raw GetJobParams SOAP response into a job-parameters result. The injected envelope
 * parser pulls the XML carried in GetJobParamsResult out of GetJobParamsResponse, and the first
 * ServerName element found below that XML's root supplies the process server name. Any failure
 * after the blank-input check comes out as an InvalidRMOperationXmlException.
 */
using System;
using System.Xml.Linq;
using System.Linq;
using AlraLio.Engine.Rm.Exceptions;
using AlraLio.Engine.Rm.RMHost.Processes.Outputs;
using AlraLio.Engine.Rm.RMHost.Services;

namespace AlraLio.Engine.Rm.RMHost.Processes.Services
{
    public class RMProcessGetJobParamsXmlParser : IRMProcessGetJobParamsXmlParser
    {
        private readonly IRMSoapEnvelopeParser _parser;

        public RMProcessGetJobParamsXmlParser(IRMSoapEnvelopeParser parser)
        {
            _parser = parser ?? throw new ArgumentNullException(nameof(parser));
        }

        public RMProcessGetJobParamsResult Parse(string jobParamsXml)
        {
            // Blank input is rejected before the try block, so it surfaces as an ArgumentException
            // and is not wrapped.
            if (string.IsNullOrWhiteSpace(jobParamsXml))
            {
                throw new ArgumentException("O XML de parâmetros do job é obrigatório.", nameof(jobParamsXml));
            }

            try
            {
                var processParamsCData = _parser.ParseCData(jobParamsXml, "GetJobParamsResponse", "GetJobParamsResult");
                var processServerName = GetProcessServerNameFromCData(processParamsCData);

                return new RMProcessGetJobParamsResult
                {
                    ProcessParamsProc = processParamsCData,
                    ProcessServerName = processServerName
                };
            }
            catch (Exception ex)
            {                
                // Only the caught exception's message is carried into the new one, appended to the
                // fixed prefix; this includes the authorization message thrown by the server-name
                // lookup below.
                throw new InvalidRMOperationXmlException("Erro ao ler parâmetros do processo informado, o XML é inválido. " + ex.Message);
            }
        }

        private string GetProcessServerNameFromCData(XElement cDataElement)
        {
            // Descendants covers every level below the root but not the root itself, and the name
            // test ignores namespace and case, so 'servername' also matches.
            var serverNameElement = cDataElement.Descendants()
                .FirstOrDefault(x => string.Equals(x.Name.LocalName, "ServerName", StringComparison.OrdinalIgnoreCase));

            // A missing or whitespace-only ServerName is treated as a lack of permission to run
            // the process.
            if (serverNameElement == null || string.IsNullOrWhiteSpace(serverNameElement.Value))
            {
                throw new InvalidRMOperationXmlException("Você não está autorizado a executar o processo informado.");
            }

            return serverNameElement.Value.Trim();
        }
    }
}
