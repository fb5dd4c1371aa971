/*
 * Creates an environment from an exported DTO under one user group permission id, with an optional
 * database credential id, and returns import log entries.
 */
using AlraLio.Core.Domain.Contracts;
using AlraLio.Dtos.Environments;
using AlraLio.Dtos.IO;
using System;
using System.Collections.Generic;

namespace AlraLio.Domain.Import.Environment.Contracts
{
    public interface IEnvironmentCreator
    {
        ICollection<ImportEnvironmentLog> CreateEnvironment(EnvironmentDto exportDto, long userGroupPermissionId, long? databaseCredentialId);
    }
}
