/*
 * Builds a host .config file through a fluent interface whose settings are not held in the
 * instance. Every With call goes through AddOrUpdateConfig, which edits
 * RMHostConfig.AppSettingsSection, reached through the type rather than this object. Build wraps
 * RMHostConfig.ConfigurationSection in a new document with an XML declaration and saves it,
 * enforcing the .config extension.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using AlraLio.Engine.Rm.Extensions;

namespace AlraLio.Engine.Rm.Builders
{
    public class RMHostConfigBuilder : IRMHostConfigBuilder
    {
        private const string AddElement = "add";
        private const string KeyAttr = "key";
        private const string ValueAttr = "value";

        /// <summary>
        /// Both notify toggles route to WithEnableNotifyServers, which writes the
        /// EnableNotifyServers key.
        /// </summary>
        public IRMHostConfigBuilder WithEnableNotifyServerFalse()
        {
            return WithEnableNotifyServers(false);
        }

        public IRMHostConfigBuilder WithEnableNotifyServerTrue()
        {
            return WithEnableNotifyServers(true);
        }

        public IRMHostConfigBuilder WithApiPort(int port)
        {
            return AddOrUpdateConfig("ApiPort", port);
        }

        public IRMHostConfigBuilder WithHttpPort(int port)
        {
            return AddOrUpdateConfig("HttpPort", port);
        }

        public IRMHostConfigBuilder WithPort(int port)
        {
            return AddOrUpdateConfig("Port", port);
        }

        public IRMHostConfigBuilder WithWebServiceCultureAsInvariant()
        {
            // Copies the value stored under WebServiceCulture in RMHostConfig's default settings
            // rather than taking one from the caller.
            return AddOrUpdateConfig("WebServiceCulture", RMHostConfig.AppSettings.DefaultSettings["WebServiceCulture"]);
        }

        public void Build(string filePath)
        {
            var appDocument = new XDocument(
                    new XDeclaration("1.0", "utf-8", string.Empty),
                    RMHostConfig.ConfigurationSection);

            appDocument.SaveCheckingConfigExtension(filePath);
        }

        public IRMHostConfigBuilder WithCustom<T>(string key, T value)
        {
            return AddOrUpdateConfig(key, value);
        }

        /// <summary>
        /// Shared by the true and false toggles, so repeating either call overwrites one
        /// EnableNotifyServers entry.
        /// </summary>
        private IRMHostConfigBuilder WithEnableNotifyServers(bool value)
        {
            return AddOrUpdateConfig("EnableNotifyServers", value);
        }

        /// <summary>
        /// Matches keys case-insensitively: the first add element whose key equals the given one
        /// gets its value replaced, otherwise a new add element is appended.
        /// </summary>
        private IRMHostConfigBuilder AddOrUpdateConfig<T>(string key, T value)
        {
            var xAttribute = RMHostConfig.AppSettingsSection.Elements()
                .Attributes(KeyAttr)
                .FirstOrDefault(x => x.Value.Equals(key, StringComparison.InvariantCultureIgnoreCase));

            if (xAttribute == null)
            {
                RMHostConfig.AppSettingsSection.Add(
                    new XElement(AddElement,
                        new XAttribute(KeyAttr, key),
                        new XAttribute(ValueAttr, value)));

                return this;
            }

            // The next attribute after key is taken as value, which holds for entries written by
            // the branch above.
            xAttribute.NextAttribute.Value = value.ToString();
            return this;
        }
    }
}
