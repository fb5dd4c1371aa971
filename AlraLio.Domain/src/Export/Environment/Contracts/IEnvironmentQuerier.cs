/*
 * Loads environment DTOs asynchronously as a list for the given array of environment ids.
 */
using AlraLio.Core.Domain.Contracts;
using AlraLio.Dtos.Environments;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace AlraLio.Domain.Export.Environment.Contracts
{
    public interface IEnvironmentQuerier
    {
        Task<List<EnvironmentDto>> GetEnvironmentsAsync(long[] environmentIds);
    }
}
