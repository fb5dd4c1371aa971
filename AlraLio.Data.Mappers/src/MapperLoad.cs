/*
 * Turns an activity entity into its DTO by matching the entity's exact runtime type, reloading it
 * by Id from the matching repository and mapping it with AutoMapper. A TestPlan is reloaded and
 * converted through a new DataToAgentTestProjectConversor, which recurses back into this class for
 * that plan's nodes. Any failure is rethrown as a single wrapped exception.
 */
using AutoMapper;
using System;
using System.Collections.Generic;
using AlraLio.Business.Entities;
using AlraLio.Common.Contracts.Dtos;
using AlraLio.Core.Contracts;
using AlraLio.Data.Contracts;

namespace AlraLio.Data.Mappers
{
    public class MapperLoad
    {
        IDataRepositoryFactory _dataRepositoryFactory;
        public MapperLoad(IDataRepositoryFactory dataRepositoryFactory)
        {
            _dataRepositoryFactory = dataRepositoryFactory;
        }

        /// <summary>
        /// U is used only for type inference; AutoMapper maps from the runtime type of item.
        /// </summary>
        public T Map<T,U>(U item)
        {
            return Mapper.Map<T>(item);
        }

        public ActivityEntityBaseDto Load(ActivityEntityBase activityEntityBase)
        {
            try
            {
                // The types are compared for equality, so a subclass of a listed type falls
                // through to the base ActivityEntityBaseDto mapping. A null argument throws here
                // and is then wrapped by the catch.
                var entityType = activityEntityBase.GetType();
                ActivityEntityBaseDto activityEntityDto = null;

                if (entityType == typeof(TestPlan))
                {
                    var testPlanRepository = _dataRepositoryFactory.GetDataRepository<ITestPlanRepository>();

                    // The passed entity supplies only the Id; the DTO is built from the copy
                    // loaded from the repository.
                    var testPlan = testPlanRepository.Get(activityEntityBase.Id);

                    var conversor = new DataToAgentTestProjectConversor(_dataRepositoryFactory);

                    activityEntityDto = conversor.Convert(testPlan);
                }
                else if (entityType == typeof(WinFormRecord))
                {
                    var winFormRepository = _dataRepositoryFactory.GetDataRepository<IWinFormRepository>();
                    var winFormRecord = winFormRepository.Get(activityEntityBase.Id);

                    // This maps the passed entity itself; only the actions on the next line come
                    // from the repository copy.
                    activityEntityDto = Mapper.Map<WinFormRecordDto>(activityEntityBase);
                    (activityEntityDto as WinFormRecordDto).WinFormRecordActions = Mapper.Map<ICollection<WinFormRecordAction>, ICollection<WinFormRecordActionDto>>(winFormRecord.WinFormRecordActions);
                }
                else if (entityType == typeof(WebServices))
                {
                    var webServicesRepository = _dataRepositoryFactory.GetDataRepository<IWebServicesRepository>();
                    var webServices = webServicesRepository.Get(activityEntityBase.Id);

                    activityEntityDto = Mapper.Map<WebServicesDto>(webServices);
                }
                else if (entityType == typeof(CSharpCode))
                {
                    var cSharpCodeRepository = _dataRepositoryFactory.GetDataRepository<ICSharpCodeRepository>();

                    var cSharpCode = cSharpCodeRepository.Get(activityEntityBase.Id);

                    activityEntityDto = Mapper.Map<CSharpCodeDto>(cSharpCode);
                    (activityEntityDto as CSharpCodeDto).ReferenceAssemblies = Mapper.Map<ICollection<ReferenceAssemblyDto>>(cSharpCode.ReferenceAssemblies);
                }
                else if (entityType == typeof(RestTest))
                {
                    var restTestRepository = _dataRepositoryFactory.GetDataRepository<IRestTestRepository>();

                    var restTest = restTestRepository.Get(activityEntityBase.Id);

                    activityEntityDto = Mapper.Map<RestTestDto>(restTest);
                }
                else if (entityType == typeof(DataBaseCompare))
                {
                    var dataBaseCompareRepository = _dataRepositoryFactory.GetDataRepository<IDataBaseCompareRespository>();

                    var dataBaseCompare = dataBaseCompareRepository.Get(activityEntityBase.Id);

                    activityEntityDto = Mapper.Map<DataBaseCompareDto>(dataBaseCompare);
                }
                else
                {
                    // Any other type gets only the base DTO mapping, with no repository load.
                    activityEntityDto = Mapper.Map<ActivityEntityBaseDto>(activityEntityBase);
                }

                return activityEntityDto;
            }
            catch(Exception ex)
            {
                // The wrapper carries the inner message and stack trace in its text and keeps the
                // original as InnerException.
                throw new Exception($"Erro no carregamento das atividades. {ex.Message}. Stack Trace: {ex.StackTrace}",ex);
            }
        }
    }
}
