/*
 * Contract for reading, writing and resetting appSettings in config files and checking that XML is
 * valid.
 */
using System;
using System.Xml.Linq;

namespace AlraLio.Engine.Rm
{
    public interface IRMConfigManager
    {
        void SetAppSettingsDefaults(string configFilePath);
        void SetDefaultConfigurations(string configFilePath);

        (bool IsSuccess, string Message) TryResetConfigSettings(Action resetSettings, string configPath, int maxTries);

        bool IsValidXml(string xmlFile);

        XElement GetAppSettings(string configFilePath);
        void SetAppSettingsKeyValue(string key, string value, string configFilePath);
        string GetAppSettingsValueByKey(string key, string configFilePath);
    }
}
