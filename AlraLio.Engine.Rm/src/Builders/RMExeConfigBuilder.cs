/*
 * Builds an executable's .config document in memory and saves it. The constructor creates a fixed
 * skeleton of appSettings, runtime and startup sections, and keeps the appSettings element in a
 * field. Each With call adds or updates one add/key/value entry there and returns the same
 * builder, so calls chain. Build validates the .config extension, creates the folder if needed and
 * saves.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using AlraLio.Engine.Rm.Extensions;

namespace AlraLio.Engine.Rm.Builders
{
    public class RMExeConfigBuilder : IRMExeConfigBuilder
    {
        /// <summary>
        /// Points at the element inside _hostConfigDocument, so entries added here appear in the
        /// saved file.
        /// </summary>
        private readonly XElement _appSettings;
        private readonly XDocument _hostConfigDocument;
        private const string AddElement = "add";
        private const string KeyAttr = "key";
        private const string ValueAttr = "value";

        /// <summary>
        /// The skeleton's runtime and startup sections are fixed; only appSettings changes
        /// afterwards.
        /// </summary>
        public RMExeConfigBuilder()
        {
            _appSettings = new XElement("appSettings");

            var runtime = new XElement("runtime",
                new XElement("NetFx40_LegacySecurityPolicy", new XAttribute("enabled", true)),
                new XElement("generatePublisherEvidence", new XAttribute("enabled", false)),
                new XElement("loadFromRemoteSources", new XAttribute("enabled", false))
                );

            var startup = new XElement("startup", new XAttribute("useLegacyV2RuntimeActivationPolicy", true),
                new XElement("supportedRuntime", new XAttribute("version", "v4.0"), new XAttribute("sku", ".NETFramework,Version=v4.0")));

            var configuration = new XElement("configuration", _appSettings, runtime, startup);
            _hostConfigDocument = new XDocument(new XDeclaration("1.0", "utf-8", string.Empty), configuration);
        }

        public IRMExeConfigBuilder WithCustom<T>(string key, T value)
        {
            return AddOrUpdateConfig(key, value);
        }

        public IRMExeConfigBuilder WithHost(string host)
        {
            return AddOrUpdateConfig("Host", host);
        }

        public IRMExeConfigBuilder WithPort(int port)
        {
            return AddOrUpdateConfig("Port", port);
        }

        public void Build(string filePath)
        {
            _hostConfigDocument.SaveCheckingConfigExtension(filePath);
        }

        /// <summary>
        /// Keys match case-insensitively, so WithPort(8051) followed by WithCustom("port", 9000)
        /// leaves one entry whose value is "9000", and the key keeps its first spelling.
        /// </summary>
        private IRMExeConfigBuilder AddOrUpdateConfig<T>(string key, T value)
        {
            var xAttribute = _appSettings.Elements()
               .Attributes(KeyAttr)
               .FirstOrDefault(x => x.Value.Equals(key, StringComparison.InvariantCultureIgnoreCase));

            if (xAttribute == null)
            {
                _appSettings.Add(
                    new XElement(AddElement,
                        new XAttribute(KeyAttr, key),
                        new XAttribute(ValueAttr, value)));

                return this;
            }

            // Relies on the value attribute coming right after key, which is the order the add
            // branch above writes.
            xAttribute.NextAttribute.Value = value.ToString();

            return this;
        }
    }
}
