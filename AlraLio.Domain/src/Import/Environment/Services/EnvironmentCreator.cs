/*
 * Creates a new environment from an exported environment description and reports each custom
 * variable it imported. CreateEnvironment hands a configuration callback to the manager. The
 * callback applies the display name, the work directory, the optional database credential, every
 * custom key/value pair and owner permissions for the given user group. The method then builds one
 * success log entry per custom variable, tagged with the new environment's id.
 */
using System;
using System.Collections.Generic;
using AlraLio.Core.Domain.Services;
using AlraLio.Domain.Import.Environment.Contracts;
using AlraLio.Domain.Environments.Builders;
using AlraLio.Domain.Environments.Entities;
using AlraLio.Dtos.Environments;
using AlraLio.Dtos.IO;
using System.Linq;

namespace AlraLio.Domain.Import.Environment.Services
{
    public class EnvironmentCreator : IEnvironmentCreator
    {
        private readonly IManager<EnvironmentSettings, EnvironmentBuilder> _manager;

        public EnvironmentCreator(IManager<EnvironmentSettings, EnvironmentBuilder> manager)
        {
            _manager = manager ?? throw new ArgumentNullException(nameof(manager));
        }

        public ICollection<ImportEnvironmentLog> CreateEnvironment(EnvironmentDto exportDto, long userGroupId, long? databaseCredentialId)
        {
            var newEnvironment = _manager.Create(builder =>
            {
                builder.SetDisplayName(exportDto.DisplayName);
                builder.SetWorkDirectory(exportDto.WorkDirectory);
                builder.WithDatabaseCredentialId(databaseCredentialId);
                
                if (exportDto.Custom != null)
                {
                    foreach (var env in exportDto.Custom)
                    {
                        builder.AddCustom(env.Key, env.Value);
                    }
                }
                builder.AddOwnerUserGroupPermissions(userGroupId);
            });

            // A null result from the manager becomes an ArgumentException whose Portuguese message
            // names the user group id, instead of a returned log.
            if (newEnvironment == null)
            {
                throw new ArgumentException($"Não foi possível criar um ambiente com Id do Grupo: {userGroupId}.");
            }

            // If there are no custom variables, the returned log is empty even though the
            // environment was created.
            var log = new List<ImportEnvironmentLog>();
            if (exportDto.Custom != null && exportDto.Custom.Any())
            {
                foreach (var env in exportDto.Custom)
                {
                    log.Add(ImportEnvironmentLog.Success(newEnvironment.Id, env.Key, env.Value));
                }
            }
            return log;
        }
    }
}
