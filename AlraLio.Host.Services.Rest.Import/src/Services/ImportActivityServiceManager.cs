/*
 * Routes the create and update of imported activities to a manager chosen by the DTO's type. The
 * manager type comes from ImportActivityMapping and the instance from the service provider. The
 * public Create or Update method is then found and invoked by reflection, and its result is cast
 * to Activity.
 */
namespace AlraLio.Host.Services.Rest.Import.Services
{
    using System;
    using System.Reflection;
    using AlraLio.Domain.Activities.Entities;
    using AlraLio.Dtos.Activities.Generics;
    using AlraLio.Host.Services.Rest.Import.Contracts;
    using AlraLio.Host.Services.Rest.Import.Mappings;

    public class ImportActivityServiceManager : IImportActivityServiceManager
    {
        /// <summary>
        /// Looked up by reflection on the resolved manager, so these names must match its public
        /// method names exactly.
        /// </summary>
        public const string CREATE_METHOD_NAME = "Create";
        public const string UPDATE_METHOD_NAME = "Update";

        private readonly IServiceProvider _serviceProvider;        

        public ImportActivityServiceManager(IServiceProvider serviceProvider)
        {
            _serviceProvider = serviceProvider ?? throw new ArgumentNullException(nameof(serviceProvider));
        }

        public Activity CreateActivity(ActivityDto dto)
        {
            var parameters = new object[] { dto };

            // The as cast yields null instead of throwing when the manager returns something that
            // is not an Activity.
            return InvokeManagerMethod(dto, CREATE_METHOD_NAME, parameters) as Activity;
        }

        public Activity UpdateActivity(long activityId, ActivityDto dto)
        {
            var parameters = new object[] { activityId, dto };

            return InvokeManagerMethod(dto, UPDATE_METHOD_NAME, parameters) as Activity;
        }

        /// <summary>
        /// The method is looked up by name on the instance's runtime type; a null instance, a
        /// missing method (GetMethod returns null) or an overloaded name (AmbiguousMatchException)
        /// all throw here.
        /// </summary>
        private object InvokeManagerMethod(ActivityDto dto, string methodName, params object[] parameters)
        {
            var managerType = GetActivtiyManagerType(dto);
            var managerInstance = GetActivityManagerInstance(managerType, dto);

            return managerInstance.GetType()
                                                .GetMethod(methodName)
                                                .Invoke(managerInstance, parameters);
        }

        /// <summary>
        /// Lookup uses the exact runtime type of the DTO; a type with no entry throws
        /// KeyNotFoundException.
        /// </summary>
        private Type GetActivtiyManagerType(ActivityDto dto)
        {
            return 
                ImportActivityMapping.InputToActivityCreatorMapping[dto.GetType()];
        }

        private object GetActivityManagerInstance(Type creatorType, ActivityDto dto)
        {
            return
                _serviceProvider.GetService(creatorType);
        }
    }
}
