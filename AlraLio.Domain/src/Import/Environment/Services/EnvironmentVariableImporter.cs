/*
 * Merges custom variables from an exported environment into an existing environment without
 * overwriting any key it already has. ImportVariablesAsync loads the environment and throws
 * EntityNotFoundException if it is absent. It records a conflict entry for each incoming key that
 * is already present and a success entry for each new key. It then applies only the new keys in a
 * single EditAsync call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Core.Domain.Services;
using AlraLio.Domain.Import.Environment.Contracts;
using AlraLio.Domain.Environments.Builders;
using AlraLio.Domain.Environments.Entities;
using AlraLio.Domain.Environments.Repositories;
using AlraLio.Dtos.Environments;
using AlraLio.Dtos.IO;

namespace AlraLio.Domain.Import.Environment.Services
{
    public class EnvironmentVariableImporter : IEnvironmentVariableImporter
    {
        private readonly IManager<EnvironmentSettings, EnvironmentBuilder> _manager;

        public EnvironmentVariableImporter(IManager<EnvironmentSettings, EnvironmentBuilder> manager)
        {
            _manager = manager ?? throw new ArgumentNullException(nameof(manager));
        }

        public async Task<ICollection<ImportEnvironmentLog>> ImportVariablesAsync(long environmentId, EnvironmentDto exportDto)
        {
            var environment = await _manager.Repository.FindAsync(environmentId) ?? throw new EntityNotFoundException($"Ambiente {environmentId} não encontrado.");
            
            var logEntries = new List<ImportEnvironmentLog>();
            var importedEnvironmentVariables = new Dictionary<string, string>();

            // The lookup above runs before this check, so a missing environment throws even when
            // there is nothing to import.
            if (exportDto.Custom == null || !exportDto.Custom.Any())
            {
                return logEntries;
            }
            foreach (var environmentVariable in exportDto.Custom)
            {
                var existingVariable = environment.Custom.FirstOrDefault(v => v.Key == environmentVariable.Key);
                // A null Key counts as no match, because FirstOrDefault returns a default element
                // when no key is equal. The conflict entry keeps both the existing value and the
                // incoming value.
                if (existingVariable.Key != null)
                {
                    logEntries.Add(ImportEnvironmentLog.Conflict(environmentId, environmentVariable.Key, existingVariable.Value, environmentVariable.Value));
                    continue;
                }

                // Dictionary.Add throws ArgumentException if the key is already in
                // importedEnvironmentVariables, for example when the same new key appears twice in
                // the export.
                importedEnvironmentVariables.Add(environmentVariable.Key, environmentVariable.Value);
                logEntries.Add(ImportEnvironmentLog.Success(environmentId, environmentVariable.Key, environmentVariable.Value));
            }

            if (!importedEnvironmentVariables.IsNullOrEmpty())
            {
                await _manager.EditAsync(environmentId, builder =>
                {
                    // Permissions are loaded onto the fetched entity inside the edit callback,
                    // before the new variables are added to the builder.
                    _manager.Repository.LoadUserGroupPermissions(environment);

                    foreach (var env in importedEnvironmentVariables)
                    {
                        builder.AddCustom(env.Key, env.Value);
                    }
                });
            }

            return logEntries;
        }
    }
}
