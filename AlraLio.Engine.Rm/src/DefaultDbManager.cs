/*
 * Reads and writes the DefaultDb app setting of a host config file through the injected
 * IRMHostConfigManager, pairing the value with its path in a DefaultDbResource.
 */
using System;
using AlraLio.Engine.Rm;

namespace AlraLio.Engine.Rm
{
    public class DefaultDbManager : IDefaultDbManager
    {
        private readonly IRMHostConfigManager _rmHostConfigManager;

        public DefaultDbManager(IRMHostConfigManager rmHostConfigManager)
        {
            _rmHostConfigManager = rmHostConfigManager ?? throw new ArgumentNullException(nameof(rmHostConfigManager));
        }

        public IDefaultDbResource GetFromRmHostExeConfig(string rmHostExeConfigPath)
        {
            var value = _rmHostConfigManager.GetAppSettingsValueByKey(DefaultDbResource.DEFAULT_DB_KEY, rmHostExeConfigPath);
            return new DefaultDbResource(rmHostExeConfigPath, value);
        }

        /// <summary>
        /// Writes only when the resource has a non-blank value, so a null, empty or whitespace
        /// value never clears an existing setting.
        /// </summary>
        public void Replace(IDefaultDbResource resource)
        {
            if (resource.HasDefaultDb)
            {
                _rmHostConfigManager.SetAppSettingsKeyValue(DefaultDbResource.DEFAULT_DB_KEY, resource.Value, resource.RMHostExeConfigPath);
            }
        }
    }
}
