/*
 * Merges the environment's custom variables into cypress.env.json in the working directory.
 * Existing top-level keys of the file are kept, and only the TAT_Environment key is replaced with
 * an object of the current variables, so variables from earlier writes that are no longer present
 * disappear. Nothing is read or written when there are no custom variables.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AlraLio.Abstractions.IO;
using AlraLio.Engine.Activities.Environments;

namespace AlraLio.Domain.Activities.Cypress.Services
{
    public class CypressEnvironmentFileWriter : ICypressEnvironmentFileWriter
    {
        public const string ENV_FILE_NAME = "cypress.env.json";
        public const string TAG_PREFIX = "TAT_";
        public const string ENV_OBJECT_KEY = "TAT_Environment";

        private readonly IFileSystem _fileSystem;
        /// <summary>
        /// Compared after trimming and case-sensitively, since the set uses the default comparer; a
        /// matching variable is left out of the file.
        /// </summary>
        private static readonly HashSet<string> _blockedKeys = new HashSet<string>
        {
            "TF_Environment_DatabaseCredential"
        };

        public CypressEnvironmentFileWriter(IFileSystem fileSystem)
        {
            _fileSystem = fileSystem ?? throw new ArgumentNullException(nameof(fileSystem));
        }

        public void Write(string workingDirectory, IEnvironmentSettings environment)
        {
            if (environment is null || environment.Custom is null || !environment.Custom.Any())
            {
                return;
            }

            var envFilePath = Path.Combine(workingDirectory, ENV_FILE_NAME);

            Dictionary<string, object> currentConfiguration;
            if (_fileSystem.FileExists(envFilePath))
            {
                var currentContent = _fileSystem.ReadAllText(envFilePath);
                // A file whose content deserializes to null is treated as an empty configuration.
                currentConfiguration = JsonConvert.DeserializeObject<Dictionary<string, object>>(currentContent)
                                       ?? new Dictionary<string, object>();
            }
            else
            {
                currentConfiguration = new Dictionary<string, object>();
            }

            var customVariables = new Dictionary<string, string>();
            foreach (var variable in environment.Custom)
            {
                if (!_blockedKeys.Contains(variable.Key.Trim()))
                {
                    // Keys and values are trimmed and a null value becomes an empty string; keys
                    // that are equal after trimming keep the last value.
                    customVariables[variable.Key.Trim()] = variable.Value?.Trim() ?? string.Empty;
                }
            }

            currentConfiguration[ENV_OBJECT_KEY] = customVariables;

            var updatedContent = JsonConvert.SerializeObject(currentConfiguration, Formatting.Indented);
            _fileSystem.WriteAllText(envFilePath, updatedContent);
        }
    }
}
