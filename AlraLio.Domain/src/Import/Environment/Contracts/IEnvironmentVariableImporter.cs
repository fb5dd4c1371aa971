/*
 * Imports the variables of an exported environment DTO into an existing environment, found by id,
 * asynchronously, and returns import log entries.
 */
using AlraLio.Core.Domain.Contracts;
using AlraLio.Dtos.Environments;
using AlraLio.Dtos.IO;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace AlraLio.Domain.Import.Environment.Contracts
{
    public interface IEnvironmentVariableImporter
    {
        Task<ICollection<ImportEnvironmentLog>> ImportVariablesAsync(long environmentId, EnvironmentDto exportDto);
    }
}
