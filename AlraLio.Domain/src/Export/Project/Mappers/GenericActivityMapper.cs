/*
 * Turns a domain activity into its DTO by round-tripping it through JSON. The activity is
 * serialized, and the text is deserialized into the DTO type registered for the activity's exact
 * runtime type. Values carry over by matching JSON property names, so a DTO property with no
 * same-named activity property keeps its default.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using AlraLio.Domain.Activities.CSharpCode.Entities;
using AlraLio.Domain.Activities.Cypress.Entities;
using AlraLio.Domain.Activities.Entities;
using AlraLio.Domain.Activities.FixedActivities.Entities;
using AlraLio.Domain.Activities.Grouping.Entities;
using AlraLio.Domain.Activities.IO.Entities;
using AlraLio.Domain.Activities.Project.Entities;
using AlraLio.Domain.Activities.Rdb.Entities;
using AlraLio.Domain.Activities.Soap.Entities;
using AlraLio.Domain.Activities.WinForms.Entities;
using AlraLio.Dtos.Activities.Generics;

namespace AlraLio.Domain.Export.Project.Mappers;

    public class GenericActivityMapper : IGenericActivityMapper
    {
        public ActivityDto Map(Activity activity)
        {
            // The lookup uses the exact runtime type, so a subclass of a registered activity type
            // is not matched and throws here.
            if (!_activitiesDtoMapping.TryGetValue(activity.GetType(), out var dtoType))
            {
                throw new InvalidOperationException(
                    $"Nenhum mapeamento encontrado para atividade do tipo: {activity.GetType().Name}");
            }

            // ReferenceLoopHandling.Ignore skips any reference that points back to an object
            // already being written, so back-references do not cause a serialization error.
            // TypeNameHandling.All adds type metadata to every object.
            var serializedActivity = JsonConvert.SerializeObject(activity, Formatting.None,
                new JsonSerializerSettings
                {
                    TypeNameHandling = TypeNameHandling.All,
                    ReferenceLoopHandling = ReferenceLoopHandling.Ignore
                });

            // The as cast yields null if the deserialized object is not an ActivityDto.
            return JsonConvert.DeserializeObject(serializedActivity, dtoType) as ActivityDto;
        }

        /// <summary>
        /// Keys are domain activity types and values are the DTO types they are exported as. The
        /// dictionary is built once for each mapper instance.
        /// </summary>
        private Dictionary<Type, Type> _activitiesDtoMapping = new Dictionary<Type, Type>()
        {
            { typeof(CSharpCodeActivity), typeof(AlraLio.Dtos.Activities.CSharpCode.CSharpCodeActivityDto) },
            { typeof(StartRmHostFixedActivity), typeof(AlraLio.Dtos.Activities.FixedActivities.StartRmHostFixedActivityDto) },
            { typeof(StartRmExeFixedActivity), typeof(AlraLio.Dtos.Activities.FixedActivities.StartRmExeFixedActivityDto) },
            { typeof(CreateRmAliasFixedActivity), typeof(AlraLio.Dtos.Activities.FixedActivities.CreateRmAliasFixedActivityDto) },
            { typeof(DatabaseScriptUpdateApplierFixedActivity), typeof(AlraLio.Dtos.Activities.FixedActivities.DatabaseScriptUpdateApplierFixedActivityDto) },
            { typeof(FilterActivity), typeof(AlraLio.Dtos.Activities.Grouping.FilterActivityDto) },
            { typeof(DirectoryCompareActivity), typeof(AlraLio.Dtos.Activities.IO.DirectoryCompareActivityDto) },
            { typeof(FileCompareActivity), typeof(AlraLio.Dtos.Activities.IO.FileCompareActivityDto) },
            { typeof(RdbRestoreActivity), typeof(AlraLio.Dtos.Activities.Rdb.RdbRestoreActivityDto) },
            { typeof(RdbCompareActivity), typeof(AlraLio.Dtos.Activities.Rdb.RdbCompareActivityDto) },
            { typeof(RdbScriptActivity), typeof(AlraLio.Dtos.Activities.Rdb.RdbScriptActivityDto) },
            { typeof(SoapRequestsActivity), typeof(AlraLio.Dtos.Activities.Soap.SoapRequestsActivityDto) },
            { typeof(GraphProjectActivity), typeof(AlraLio.Dtos.Activities.Projects.GraphProjectActivityDto) },
            { typeof(CypressActivity), typeof(AlraLio.Dtos.Activities.Cypress.CypressActivityDto) }
        };
    }
