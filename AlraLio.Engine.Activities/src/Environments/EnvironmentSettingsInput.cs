/*
 * Environment settings exposed as a read-only string dictionary that merges a WorkDirectory
 * property, defaulting to the system temp path, with a Custom dictionary. The dictionary
 * constructor routes a "WorkDirectory" key to the property and every other key into Custom. Keys,
 * Values, Count, the indexer and enumeration all treat WorkDirectory as one more entry.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace AlraLio.Engine.Activities.Environments
{
    public class EnvironmentSettingsInput : IEnvironmentSettings
    {
        public const string VERSION_PARAMETER_KEY = "version";       
        public string WorkDirectory { get; set; } = System.IO.Path.GetTempPath();
        public IDictionary<string, string> Custom { get; set; } = new Dictionary<string, string>();

        public EnvironmentSettingsInput()
        {            
        }

        public EnvironmentSettingsInput(IDictionary<string, string> @params)
        {           
            foreach (var param in @params)
            {
                if (param.Key == nameof(WorkDirectory))
                {
                    WorkDirectory = param.Value;
                    continue;
                }
                Custom.Add(param.Key, param.Value);
            }
        }

        public string this[string key] => key == nameof(WorkDirectory) ? WorkDirectory : Custom[key];

        /// <summary>
        /// Union removes duplicates, so in Values a custom value equal to the work directory
        /// collapses into one, and Values can be shorter than Keys.
        /// </summary>
        public IEnumerable<string> Keys => Custom.Keys.Union(new[] { nameof(WorkDirectory) }).ToList();

        public IEnumerable<string> Values => Custom.Values.Union(new[] { WorkDirectory }).ToList();

        public int Count => Keys.Count();

        public bool ContainsKey(string key) => Keys.Contains(key);                
        
        public IEnumerator<KeyValuePair<string, string>> GetEnumerator()
        {            
            var dictionary = new Dictionary<string, string>
            {
                { nameof(WorkDirectory), WorkDirectory }                
            };

            foreach (var key in Custom)
                dictionary.Add(key.Key, key.Value);
            return dictionary.GetEnumerator();
        }

        public bool TryGetValue(string key, out string value)
        {
            // Any exception from the indexer, including KeyNotFoundException for an unknown key,
            // becomes a false result with a null value.
            try
            {
                value = this[key];
                return true;
            } catch
            {
                value = null;
                return false;
            }
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
