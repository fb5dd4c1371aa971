/*
 * Inspects SOAP responses from the RM host for errors. HasRMError does a plain text search of the
 * serialized response for a fixed list of error markers. ExtractErrorMessage searches known error
 * elements by local name in a set order and falls back to the whole document.
 * IsProcessRequestNotSupported chains the two, checking the extracted message for not-found text.
 * A null response or document counts as an error in both boolean checks.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using AlraLio.Engine.Soap;

namespace AlraLio.Engine.Rm.Extensions
{
    public static class SoapResponseResourceExtensions
    {
        /// <summary>
        /// A missing response is reported as an error so callers never go on with a null document.
        /// </summary>
        public static bool HasRMError(this ISoapResponseResource response)
        {
            if (response == null || response.Document == null)
            {
                return true;
            }

            // Matching on serialized text means a marker anywhere counts, including element
            // content: a value containing "StackTrace" makes this return true.
            var document = response.Document.ToString();

            foreach (var rmError in _rmErrors)
            {
                if (document.Contains(rmError))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Priority is faultstring, then Message, then message under InnerException, then message
        /// under ExceptionDetail, and the first non-blank one is returned trimmed.
        /// </summary>
        public static string ExtractErrorMessage(this ISoapResponseResource response)
        {
            if (response == null || response.Document == null)
            {
                return "Resposta SOAP inválida ou nula.";
            }

            try
            {
                var document = response.Document;

                // Busca por elementos de erro SOAP
                var faultString = document.Descendants()
                    .FirstOrDefault(e => e.Name.LocalName == "faultstring");

                if (faultString != null && !string.IsNullOrWhiteSpace(faultString.Value))
                {
                    return faultString.Value.Trim();
                }

                // Busca por elementos Message
                var message = document.Descendants()
                    .FirstOrDefault(e => e.Name.LocalName == "Message");

                if (message != null && !string.IsNullOrWhiteSpace(message.Value))
                {
                    return message.Value.Trim();
                }

                // Busca por InnerException message
                var innerExceptionMessage = document.Descendants()
                    .FirstOrDefault(e => e.Name.LocalName == "message" && e.Parent?.Name.LocalName == "InnerException");

                if (innerExceptionMessage != null && !string.IsNullOrWhiteSpace(innerExceptionMessage.Value))
                {
                    return innerExceptionMessage.Value.Trim();
                }

                // Busca por ExceptionDetail message
                var exceptionDetailMessage = document.Descendants()
                    .FirstOrDefault(e => e.Name.LocalName == "message" && e.Parent?.Name.LocalName == "ExceptionDetail");

                if (exceptionDetailMessage != null && !string.IsNullOrWhiteSpace(exceptionDetailMessage.Value))
                {
                    return exceptionDetailMessage.Value.Trim();
                }

                // Se não encontrar nada específico, retorna o documento completo como fallback
                return document.ToString();
            }
            catch
            {
                // Em caso de erro na extração, retorna o documento completo
                return response.Document.ToString();
            }
        }

        /// <summary>
        /// A null response is treated as unsupported. Otherwise the result is true only when an
        /// error marker is present and the extracted text contains "404" or "Not Found"; with the
        /// whole-document fallback, a "404" anywhere in the XML is enough.
        /// </summary>
        public static bool IsProcessRequestNotSupported(this ISoapResponseResource response)
        {
            if (response == null || response.Document == null)
            {
                return true;
            }

            if (!HasRMError(response))
            {
                return false;
            }

            // Extrai a mensagem de erro e verifica se indica que o método não é suportado
            var errorMessage = ExtractErrorMessage(response);
            // Plain substring checks, so "Not Found" is case-sensitive.
            return errorMessage.Contains("404") ||
                   errorMessage.Contains("Not Found");
        }

        /// <summary>
        /// Order does not matter, since HasRMError returns on the first marker found; "s:Fault"
        /// only matches when the envelope uses the s prefix.
        /// </summary>
        private static readonly string[] _rmErrors = new[]
        {
            "ExceptionDetail",
            "InnerException",
            "s:Fault",
            "StackTrace",
        };
    }
}
