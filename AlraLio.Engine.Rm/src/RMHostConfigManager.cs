/*
 * Applies RMHostConfig defaults to an RM host config file after a check through the base class
 * helper. SetAppSettingsDefaults writes EnableNotifyServers and WebServiceCulture into the
 * existing file. SetDefaultConfigurations either hands those defaults to the injected builder when
 * the root is not configuration, or adds missing appSettings, runtime and startup sections.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using AlraLio.Engine.Rm.Builders;
using AlraLio.Engine.Rm.Extensions;

namespace AlraLio.Engine.Rm
{
    public class RMHostConfigManager : RMConfigManager, IRMHostConfigManager
    {
        private readonly IRMHostConfigBuilder _configBuilder;

        public RMHostConfigManager(IRMHostConfigBuilder configBuilder)
        {
            _configBuilder = configBuilder ?? throw new ArgumentNullException(nameof(configBuilder));
        }

        public override void SetAppSettingsDefaults(string configFilePath)
        {
            CheckConfigFileExists(configFilePath);

            var config = XElement.Load(configFilePath);
            // Values are stored as text, so EnableNotifyServers is written as 'False' and
            // WebServiceCulture as 'Invariant'.
            RMHostConfig.AppSettings.DefaultSettings.ToList()
                .ForEach(setting => config.AddOrResetAppSetting(setting.Key, setting.Value.ToString()));

            config.Save(configFilePath);
        }

        public override void SetDefaultConfigurations(string configFilePath)
        {
            CheckConfigFileExists(configFilePath);

            var config = XElement.Load(configFilePath);
            if (config.HasName(RMHostConfig.Name) == false)
            {
                // Here the builder receives the raw object values, not their ToString text, and
                // the loaded document is discarded.
                RMHostConfig.AppSettings.DefaultSettings.ToList()
                    .ForEach(setting => _configBuilder.WithCustom(setting.Key, setting.Value));

                _configBuilder.Build(configFilePath);
                return;
            }

            AddConfigurationElements(config);
            config.Save(configFilePath);
        }

        /// <summary>
        /// Uses the fresh-element factories rather than the cached AppSettingsSection, so each
        /// added element belongs only to this document; sections already present are left as they
        /// are.
        /// </summary>
        private void AddConfigurationElements(XElement config)
        {
            if (config.HasChildElement(RMHostConfig.AppSettings.Name) == false)
            {
                config.Add(RMHostConfig.AppSettings.Element);
            }

            if (config.HasChildElement(RMHostConfig.Runtime.Name) == false)
            {
                config.Add(RMHostConfig.Runtime.Element);
            }

            if (config.HasChildElement(RMHostConfig.Startup.Name) == false)
            {
                config.Add(RMHostConfig.Startup.Element);
            }
        }
    }
}
