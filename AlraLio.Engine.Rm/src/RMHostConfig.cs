/*
 * Builds the standard sections of an RM host config file as LINQ to XML elements and holds the
 * app-setting keys and default values that RMHostConfigManager applies. Each element property
 * creates a fresh element on every read, except AppSettingsSection, which is created once and
 * cached.
 */
using System.Collections.Generic;
using System.Xml.Linq;

namespace AlraLio.Engine.Rm
{
    public class RMHostConfig
    {
        public const string Name = "configuration";

        /// <summary>
        /// Combines the cached appSettings element with fresh runtime and startup elements. LINQ to
        /// XML copies an element that already has a parent, so only the first configuration built
        /// here receives the cached instance itself.
        /// </summary>
        public static XElement ConfigurationSection => new XElement(Name,
                AppSettingsSection,
                Runtime.Element,
                Startup.Element);

        /// <summary>
        /// Filled lazily by AppSettingsSection and then reused for the life of the process.
        /// </summary>
        static XElement _appSettingsSection;

        public static XElement AppSettingsSection
        {
            get
            {
                if (_appSettingsSection == null)
                {
                    _appSettingsSection = AppSettings.Element;
                }

                return _appSettingsSection;
            }
        }

        public class Startup
        {
            public const string Name = "startup";
            public static XElement Element => new XElement(Name,
            new XAttribute("useLegacyV2RuntimeActivationPolicy", true),
            new XElement("supportedRuntime",
                new XAttribute("version", "v4.0"),
                new XAttribute("sku", ".NETFramework,Version=v4.0")));
        }

        public class Runtime
        {
            public const string Name = "runtime";
            public static XElement Element => new XElement(Name,
                new XElement("NetFx40_LegacySecurityPolicy", new XAttribute("enabled", true)),
                new XElement("generatePublisherEvidence", new XAttribute("enabled", true)));
        }

        public class AppSettings
        {
            public const string Name = "appSettings";
            public static XElement Element => new XElement(Name);

            public const string EnableNotifyServersKey = "EnableNotifyServers";
            public const string WebServiceCultureKey = "WebServiceCulture";
            public const string PortKey = "Port";
            public const string ApiPortKey = "ApiPort";
            public const string HttpPortKey = "HttpPort";

            /// <summary>
            /// Returns a new dictionary on each read. Values are objects, so callers convert them;
            /// for example, false becomes the text 'False' through ToString.
            /// </summary>
            public static Dictionary<string, object> DefaultSettings => new Dictionary<string, object>
            {
                { EnableNotifyServersKey, false },
                { WebServiceCultureKey, "Invariant" }
            };
        }
    }
}
