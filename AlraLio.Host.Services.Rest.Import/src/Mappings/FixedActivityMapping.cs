/*
 * Maps each fixed-activity DTO type to the domain fixed-activity type it stands for, so an
 * importer can find the domain type from the runtime type of an incoming DTO.
 */
namespace AlraLio.Host.Services.Rest.Import.Mappings
{
    using System;
    using System.Collections.Generic;
    using AlraLio.Domain.Activities.FixedActivities.Entities;
    using AlraLio.Dtos.Activities.FixedActivities;

    public static class FixedActivityMapping
    {
        /// <summary>
        /// Lookup uses the exact runtime type, so a DTO type not listed here, even one derived from
        /// a listed type, makes the indexer throw KeyNotFoundException.
        /// </summary>
        public static Dictionary<Type, Type> FixedActivityInputToFixedActivityMapping =
            new Dictionary<Type, Type>
            {
                { typeof(StartRmHostFixedActivityDto), typeof(StartRmHostFixedActivity) },
                { typeof(StartRmExeFixedActivityDto), typeof(StartRmExeFixedActivity) },
                { typeof(CreateRmAliasFixedActivityDto), typeof(CreateRmAliasFixedActivity) },
                { typeof(DatabaseScriptUpdateApplierFixedActivityDto), typeof(DatabaseScriptUpdateApplierFixedActivity) },
            };
    }
}
