/*
 * Prepares the RM executable's config file. SetAppSettingsDefaults loads the existing file,
 * applies Host set to this machine's name and Port set to 8050, and saves.
 * SetDefaultConfigurations hands the same defaults to the injected builder when the root is not
 * named configuration. Otherwise it appends whichever of the appSettings, runtime and startup
 * sections are missing and leaves present ones untouched.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using AlraLio.Engine.Rm.Builders;
using AlraLio.Engine.Rm.Extensions;

namespace AlraLio.Engine.Rm
{
    public class RMExeConfigManager : RMConfigManager, IRMExeConfigManager
    {
        private const string ConfigurationElement = "configuration";
        private const string AppSettingsElement = "appSettings";
        private const string RuntimeElement = "runtime";
        private const string StartupElement = "startup";

        private readonly IRMExeConfigBuilder _configBuilder;

        public RMExeConfigManager(IRMExeConfigBuilder configBuilder)
        {
            _configBuilder = configBuilder ?? throw new ArgumentNullException(nameof(configBuilder));
        }

        public override void SetAppSettingsDefaults(string configFilePath)
        {
            if(File.Exists(configFilePath) == false)
            {
                throw new FileNotFoundException("O arquivo de config do RM " + configFilePath + " não foi encontrado.");
            }

            var config = XElement.Load(configFilePath);

            GetRMExeDefaultSettings().ToList()
                .ForEach(setting => config.AddOrResetAppSetting(setting.Key, setting.Value));

            config.Save(configFilePath);
        }

        public override void SetDefaultConfigurations(string configFilePath)
        {
            if (File.Exists(configFilePath) == false)
            {
                throw new FileNotFoundException("O arquivo de config do RM Host " + configFilePath + " não foi encontrado.");
            }

            var config = XElement.Load(configFilePath);
            // A root with another name is not reused. The builder receives the Host and Port
            // defaults and is asked to build at the same path, and nothing from the loaded
            // document is carried over.
            if (config.HasName(ConfigurationElement) == false)
            {
                GetRMExeDefaultSettings().ToList()
                    .ForEach(setting => _configBuilder.WithCustom(setting.Key, setting.Value));

                _configBuilder.Build(configFilePath);
                return;
            }

            // This branch changes no app settings; it only adds missing sections, so
            // SetAppSettingsDefaults must be called separately to fill Host and Port.
            AddConfigurationElements(config);
            config.Save(configFilePath);
        }

        /// <summary>
        /// Each section is added only if absent and is appended at the end of the root in the order
        /// appSettings, runtime, startup. The runtime section written here differs from
        /// RMHostConfig.Runtime: generatePublisherEvidence is false and loadFromRemoteSources is
        /// added.
        /// </summary>
        private void AddConfigurationElements(XElement config)
        {
            if (config.HasChildElement(AppSettingsElement) == false)
            {
                var appSettingsSection = new XElement(AppSettingsElement);
                config.Add(appSettingsSection);
            }

            if (config.HasChildElement(RuntimeElement) == false)
            {
                var runtimeSection = new XElement(RuntimeElement,
                new XElement("NetFx40_LegacySecurityPolicy", new XAttribute("enabled", true)),
                new XElement("generatePublisherEvidence", new XAttribute("enabled", false)),
                new XElement("loadFromRemoteSources", new XAttribute("enabled", false)));

                config.Add(runtimeSection);
            }

            if (config.HasChildElement(StartupElement) == false)
            {
                var startupSection = new XElement(StartupElement,
                    new XAttribute("useLegacyV2RuntimeActivationPolicy", true),
                    new XElement("supportedRuntime",
                                   new XAttribute("version", "v4.0"),
                                   new XAttribute("sku", ".NETFramework,Version=v4.0")));

                config.Add(startupSection);
            }
        }

        /// <summary>
        /// Builds a new list on each call, and Host is read from Environment.MachineName at that
        /// moment.
        /// </summary>
        private IEnumerable<ConfigSetting> GetRMExeDefaultSettings()
        {
            return new List<ConfigSetting>
            {
                new ConfigSetting
                {
                    Key = "Host",
                    Value = Environment.MachineName,
                },
                new ConfigSetting
                {
                    Key = "Port",
                    Value = "8050",
                }
            };

        }

        /// <summary>
        /// Key/value pair used to feed the defaults to AddOrResetAppSetting and to the builder.
        /// </summary>
        internal class ConfigSetting
        {
            public string Key { get; set; }
            public string Value { get; set; }
        }
    }
}
