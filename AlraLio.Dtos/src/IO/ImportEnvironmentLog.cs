/*
 * Records the outcome for one key while an environment is imported. Instances are built only
 * through two static factories, and each factory fixes whether the entry is a conflict.
 */
using System;

namespace AlraLio.Dtos.IO
{
    public class ImportEnvironmentLog
    {
        public long EnvironmentId { get; set; }
        public string Key { get; set; }
        public string ExistingValue { get; set; }
        public string ImportedValue { get; set; }
        /// <summary>
        /// Private setter: only the constructor assigns it, so the flag always matches the factory
        /// that was used.
        /// </summary>
        public bool Conflicted { get; private set; }
        /// <summary>
        /// Stamped in UTC when the instance is created; callers can still overwrite it.
        /// </summary>
        public DateTime LoggedAt { get; set; } = DateTime.UtcNow;

        private ImportEnvironmentLog(long environmentId, string key, string existingValue, string importedValue, bool conflicted)
        {
            EnvironmentId = environmentId;
            Key = key;
            ExistingValue = existingValue;
            ImportedValue = importedValue;
            Conflicted = conflicted;
        }

        public static ImportEnvironmentLog Success(long environmentId, string key, string importedValue)
        {
            // Success entries always have ExistingValue null and Conflicted false, while Conflict
            // keeps both the old value and the imported one.
            return new ImportEnvironmentLog(environmentId, key, null, importedValue, false);
        }

        public static ImportEnvironmentLog Conflict(long environmentId, string key, string existingValue, string importedValue)
        {
            return new ImportEnvironmentLog(environmentId, key, existingValue, importedValue, true);
        }
    }
}
