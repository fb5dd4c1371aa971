/*
 * Loads environment settings by id and maps them to export DTOs with display name, work directory
 * and custom parameters as key-value pairs. The id filter is a Contains over the array inside the
 * query, and mapping runs in memory after ToListAsync. Ids with no matching row are simply absent,
 * and an empty id array yields an empty list.
 */
using AlraLio.Domain.Environments.Entities;
using AlraLio.Core.Domain.Repositories;
using System;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using AlraLio.Dtos.Environments;
using AlraLio.Dtos.Generics;
using AlraLio.Domain.Export.Environment.Contracts;

namespace AlraLio.Domain.Export.Environment.Services
{
    internal class EnvironmentQuerier : IEnvironmentQuerier
    {
        private readonly IRepository<EnvironmentSettings> _repository;

        public EnvironmentQuerier(IRepository<EnvironmentSettings> repository)
        {
            _repository = repository ?? throw new ArgumentNullException(nameof(repository));
        }

        public async Task<List<EnvironmentDto>> GetEnvironmentsAsync(long[] environmentIds)
        {
            var environments = await _repository.AsQueryable()
                .Where(a => environmentIds.Contains(a.Id))
                .ToListAsync();

            return MapToEnvironmentDtos(environments);
        }

        private List<EnvironmentDto> MapToEnvironmentDtos(List<EnvironmentSettings> environments)
        {
            // A null Custom dictionary becomes an empty list, so consumers of the DTO never
            // receive null there. Pair order follows the dictionary's enumeration.
            return environments.Select((env) => new EnvironmentDto()
            {
                DisplayName = env.DisplayName,
                WorkDirectory = env.WorkDirectory,
                Custom = env.Custom?.Select(v => new StringKeyValueDto()
                {
                    Key = v.Key,
                    Value = v.Value,
                }).ToList() ?? new List<StringKeyValueDto>(),
            })
                .ToList();
        }
    }
}
