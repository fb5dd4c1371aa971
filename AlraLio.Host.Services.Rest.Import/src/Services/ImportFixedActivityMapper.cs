/*
 * Resolves fixed-activity DTOs to their domain fixed activities. The DTO's runtime type is
 * translated through FixedActivityMapping into a domain type. The instance is then fetched from
 * the scoped fixed-activity cache by that type, and the cache's task is returned unawaited.
 */
namespace AlraLio.Host.Services.Rest.Import.Services
{
    using System;
    using System.Threading.Tasks;
    using AlraLio.Domain.Activities.FixedActivities.Entities;
    using AlraLio.Dtos.Activities.FixedActivities;
    using AlraLio.Dtos.Activities.Generics;
    using AlraLio.Host.Services.Rest.Import.Exceptions;
    using AlraLio.Host.Services.Rest.Import.Mappings;
    using AlraLio.Providers.Caching.Activities.FixedActivities;

    public class ImportFixedActivityMapper : Contracts.IImportFixedActivityMapper
    {
        private readonly IScopedFixedActivityCache _cache;

        public ImportFixedActivityMapper(IScopedFixedActivityCache cache)
        {
            _cache = cache ?? throw new ArgumentNullException(nameof(cache));
        }

        /// <summary>
        /// True for any FixedActivityDto, including types with no mapping entry, which
        /// GetFixedActivity then rejects.
        /// </summary>
        public bool IsFixedActivity(ActivityDto activityDto) =>            
            activityDto is FixedActivityDto;

        public Task<FixedActivity> GetFixedActivity(FixedActivityDto fixedActivityDto)
        {
            try
            {
                var fixedActivityType =
                    FixedActivityMapping.FixedActivityInputToFixedActivityMapping[fixedActivityDto.GetType()];

                return GetFixedActivity(fixedActivityType);
            }
            catch (System.Collections.Generic.KeyNotFoundException)
            {
                // A missing mapping entry is reported as an invalid import schema instead of a raw
                // dictionary lookup error.
                throw new InvalidImportSchemaException("Tipo de atividade fixa não mapeada. Verifique se a estrutura do JSON corresponde ao esperado.");
            }
        }

        private Task<FixedActivity> GetFixedActivity(Type fixedActivityType) =>
            _cache.GetAsync(fixedActivityType);
    }
}
