/*
 * Helpers for reading and writing XML .config files. AddOrResetAppSetting edits an appSettings
 * entry inside a configuration element, and SaveCheckingConfigExtension guards every save made by
 * the config builders. The element tests compare names within the element's default namespace.
 * TryGetPort reads the Port setting through an IRMConfigManager and parses it.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace AlraLio.Engine.Rm.Extensions
{
    public static class ConfigFileExtensions
    {
        /// <summary>
        /// The appSettings element is looked up in the document's default namespace; if it is
        /// missing, a plain Exception is thrown instead of creating one.
        /// </summary>
        public static void AddOrResetAppSetting(this XElement config, string key, string value)
        {
            XNamespace nm = config.GetDefaultNamespace();
            XElement appSettings = config.Element(nm + "appSettings");

            if (appSettings == null)
            {
                throw new Exception("AppSettings nao foi encontrada nas configurações.");
            }

            var attribute = appSettings
                .Elements()
                .Attributes(nm + "key")
                .FirstOrDefault(x => x.Value.Equals(key, StringComparison.InvariantCultureIgnoreCase));

            if (attribute == null)
            {
                appSettings.Add(
                   new XElement("add",
                       new XAttribute("key", key),
                       new XAttribute("value", value)));
                return;
            }

            // Overwrites in place the attribute after key, so the existing entry keeps its
            // position.
            attribute.NextAttribute.Value = value;
        }

        /// <summary>
        /// The extension check ignores case, so "app.CONFIG" is saved while "app.xml" throws
        /// IOException before anything touches the disk.
        /// </summary>
        public static void SaveCheckingConfigExtension(this XDocument xDocument, string filePath)
        {
            var extension = Path.GetExtension(filePath);

            if (!extension.Equals(".config", StringComparison.InvariantCultureIgnoreCase))
            {
                throw new IOException("A extensão do arquivo deve ser .config.");
            }

            var folder = Path.GetDirectoryName(filePath);

            // Creates the whole folder chain if it is missing, so saving to a new nested path
            // succeeds.
            if (!Directory.Exists(folder))
            {
                Directory.CreateDirectory(folder);
            }

            xDocument.Save(filePath);
        }

        /// <summary>
        /// Prefixing the default namespace lets a bare name such as "appSettings" match in a
        /// namespaced configuration.
        /// </summary>
        public static bool HasChildElement(this XElement rootElement, string childElement)
        {
            XNamespace nm = rootElement.GetDefaultNamespace();
            return rootElement.Elements().Any(x => x.Name.Equals(nm + childElement));
        }

        public static bool HasName(this XElement element, string elementName)
        {
            XNamespace nm = element.GetDefaultNamespace();
            return element.Name.Equals(nm + elementName);
        }

        /// <summary>
        /// Returns false when the Port value cannot be parsed as an int, for example "80a"; port is
        /// then 0.
        /// </summary>
        public static bool TryGetPort(this IRMConfigManager manager, string configFilePath, out int port)
        {
            var portValue = manager.GetAppSettingsValueByKey("Port", configFilePath);
            return int.TryParse(portValue, out port);
        }
    }
}
