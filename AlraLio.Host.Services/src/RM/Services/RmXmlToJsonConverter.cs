/*
 * Turns an RM SOAP response into compact JSON. ExtractInnerXml sanitizes the raw response, finds
 * the first element named after the operation plus "Result", HTML-decodes its text (an escaped XML
 * document) and sanitizes that again. Convert and ConvertWithLimit parse that inner XML, serialize
 * it with Json.NET's XML conversion and reshape the NewDataSet object in ProcessJson.
 * ConvertWithLimit also trims the records to MAX_RECORDS before serializing and reports whether it
 * did. Both return an empty result when the result element is missing.
 */
using System;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using AlraLio.Dtos.RM.Outputs;
using AlraLio.Engine.Rm.RMHost.Enums;

namespace AlraLio.Host.Services.RM.Services
{
    public class RmXmlToJsonConverter : IRmXmlToJsonConverter
    {
        /// <summary>
        /// The cap is used both to trim records and to fill the message template.
        /// </summary>
        private const int MAX_RECORDS = 50;
        private const string SUCCESS_MESSAGE = "Registros obtidos com sucesso.";
        private const string LIMIT_REACHED_MESSAGE =
            "O limite máximo de {0} registros foi atingido. Refine os filtros e tente realizar uma busca mais otimizada.";

        /// <summary>
        /// Matches a run of characters with no angle brackets that sits between a '&gt;' and the
        /// next '&lt;', that is, text between tags; attribute values are not matched.
        /// </summary>
        private static readonly Regex TagContentRegex =
            new Regex(@"(?<=>)([^<>]+)(?=<)", RegexOptions.Compiled);

        public string Convert(string xmlData, RMOperations rmOperation)
        {
            var innerXml = ExtractInnerXml(xmlData, rmOperation);

            // Reached when the result element is missing (null) or holds no text (empty); callers
            // then receive an empty string.
            if (string.IsNullOrEmpty(innerXml))
                return string.Empty;

            // If the decoded text is not well-formed XML, XElement.Parse throws and the exception
            // is not caught here.
            var document = XElement.Parse(innerXml);
            var json = JsonConvert.SerializeXNode(document);
            return ProcessJson(json);
        }

        public RmConversionResult ConvertWithLimit(string xmlData, RMOperations rmOperation)
        {
            var result = new RmConversionResult();
            var innerXml = ExtractInnerXml(xmlData, rmOperation);

            // With no result element, the freshly constructed result is returned without setting
            // any property.
            if (string.IsNullOrEmpty(innerXml))
                return result;

            var document = XElement.Parse(innerXml);

            // Trimming happens on the XML tree before serialization, so the JSON never holds more
            // than MAX_RECORDS records.
            result.WasLimitReached = LimitRecords(document);
            result.Message = result.WasLimitReached
                ? string.Format(LIMIT_REACHED_MESSAGE, MAX_RECORDS)
                : SUCCESS_MESSAGE;

            var json = JsonConvert.SerializeXNode(document);
            result.Json = ProcessJson(json);

            return result;
        }

        private string ExtractInnerXml(string xmlData, RMOperations rmOperation)
        {
            // Sanitizing before parsing replaces characters that XML forbids and would otherwise
            // make XDocument.Parse throw.
            xmlData = SanitizeXml(xmlData);

            var document = XDocument.Parse(xmlData);

            // The result element is searched in this namespace, named after the operation plus
            // "Result", e.g. ReadViewResult.
            XNamespace ns = "http://www.valrelin.com/";
            var batchElement = document
                .Descendants(ns + $"{rmOperation}Result")
                .FirstOrDefault();

            if (batchElement is null)
                return null;

            // Value concatenates all descendant text; HtmlDecode turns escapes such as &lt; back
            // into markup, producing the inner XML document.
            string unescapedValue =
                WebUtility.HtmlDecode(batchElement.Value);

            // A second pass is needed because decoding can expose forbidden characters or bare
            // ampersands that were escaped before.
            return SanitizeXml(unescapedValue);
        }

        /// <summary>
        /// Sanitiza um XML recebido da API RM substituindo caracteres inválidos.
        /// </summary>
        private static string SanitizeXml(string xml)
        {
            // Null and empty input are returned unchanged.
            if (string.IsNullOrEmpty(xml))
                return xml;

            var sanitized = new StringBuilder(xml.Length);

            foreach (char c in xml)
            {
                // Each character that XmlConvert.IsXmlChar rejects is replaced with '?', so the
                // string keeps its length.
                sanitized.Append(
                    XmlConvert.IsXmlChar(c) ? c : '?');
            }

            xml = sanitized.ToString();

            // Só escapa conteúdo textual dentro de tags
            xml = TagContentRegex.Replace(xml, match =>
            {
                // Within text between tags, any '&' that does not start a named entity or a
                // numeric reference is escaped. For example, "A & B" becomes "A &amp; B", while
                // "&lt;" is left as it is.
                return Regex.Replace(match.Value,
                        @"&(?!(?:amp|lt|gt|quot|apos|#[0-9]+|#x[0-9a-fA-F]+);)", "&amp;")
                    .Replace("<", "&lt;")
                    .Replace(">", "&gt;");
            });

            return xml;
        }

        /// <summary>
        /// Records are the root's direct children other than the inline "schema" element, so the
        /// schema always survives trimming. Example: 51 records lose the last one and the method
        /// returns true; exactly 50 are left untouched and it returns false.
        /// </summary>
        private bool LimitRecords(XElement root)
        {
            var allRecords = root.Elements()
                .Where(element => element.Name.LocalName != "schema")
                .ToList();

            if (allRecords.Count <= MAX_RECORDS)
                return false;

            // Removing is safe here because allRecords is a materialized list, not a live
            // enumeration of root.Elements().
            foreach (var item in allRecords.Skip(MAX_RECORDS))
            {
                item.Remove();
            }

            return true;
        }

        /// <summary>
        /// Only a top-level NewDataSet object is reshaped; any other JSON is simply re-serialized.
        /// </summary>
        private string ProcessJson(string json)
        {
            var jsonObj = JObject.Parse(json);
            var newDataSet = jsonObj["NewDataSet"];

            if (newDataSet != null && newDataSet.Type == JTokenType.Object)
            {
                // 1. Converte campos únicos em arrays
                foreach (var prop in newDataSet.Children<JProperty>().ToList())
                {
                    // Json.NET writes a single repeated element as an object and several as an
                    // array. Wrapping keeps every table an array: {"T":{...}} becomes
                    // {"T":[{...}]}, and a null value becomes []. The ToList snapshot allows
                    // properties to be replaced during the loop.
                    if (prop.Value.Type == JTokenType.Object)
                    {
                        newDataSet[prop.Name] = new JArray(prop.Value);
                    }
                    else if (prop.Value.Type == JTokenType.Null)
                    {
                        newDataSet[prop.Name] = new JArray();
                    }
                }

                // 2. Refina tipos dos valores
                foreach (var prop in newDataSet.Children<JProperty>())
                {
                    // Only objects directly inside the arrays are refined; nested values keep
                    // their JSON form.
                    if (prop.Value.Type == JTokenType.Array)
                    {
                        foreach (var nodeObj in prop.Value.OfType<JObject>())
                        {
                            foreach (var prop2 in nodeObj.Properties().ToList())
                            {
                                // Date tokens come from JObject.Parse recognizing date-like
                                // strings. A midnight value is written as day/month/year only, and
                                // any other time adds HH:mm:ss. '/' is the current culture's date
                                // separator.
                                if (prop2.Value.Type == JTokenType.Date)
                                {
                                    var dt = prop2.Value.Value<DateTime>();
                                    prop2.Value = dt.TimeOfDay == TimeSpan.Zero
                                        ? dt.ToString("dd/MM/yyyy")
                                        : dt.ToString("dd/MM/yyyy HH:mm:ss");
                                }
                            }
                        }
                    }
                }
            }

            // Formatting.None yields single-line JSON without indentation.
            return jsonObj.ToString(Newtonsoft.Json.Formatting.None);
        }
    }
}
