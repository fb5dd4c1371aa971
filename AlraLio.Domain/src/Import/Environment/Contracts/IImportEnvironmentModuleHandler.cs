/*
 * Takes an environment import input and asynchronously returns the collected import log entries.
 */
using AlraLio.Core.Domain.Contracts;
using AlraLio.Dtos.IO;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace AlraLio.Domain.Import.Environment.Contracts
{
    public interface IImportEnvironmentModuleHandler
    {
        Task<ICollection<ImportEnvironmentLog>> ImportEnvironmentsAsync(ImportEnvironmentInput input);
    }
}
