/*
 * Exposes a WCF service that passes activity, status and compilation requests on to a
 * machine-server engine taken from an injected engine factory. One service object serves every
 * call, so all clients share the engine and its activity collections. The engine is resolved in
 * OnImportsSatisfied, so no operation can work before MEF composition has finished. AddActivity
 * attaches the caller's duplex callback when there is one, then hands the activity to the engine
 * on a background task. The compilation call maps request DTOs to engine inputs and maps the
 * engine's result back to a response DTO.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ServiceModel;
using System.Threading.Tasks;
using AlraLio.Business.Common;
using AlraLio.Business.Contracts;
using AlraLio.Business.Contracts.Compilation.Inputs;
using AlraLio.Common.Contracts;
using AlraLio.Common.Contracts.Dtos;
using AlraLio.Core.Contracts;

namespace AlraLio.Business.Managers
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class MachineServerManager : ManagerBase, IMachineServerManagerService, IPartImportsSatisfiedNotification
    {
        [Import]
        private IBusinessEngineFactory _businessEngineFactory;
        private IMachineServerEngine _machineServerEngine;

        /// <summary>
        /// The factory is read once the imports are satisfied, because a field import is filled
        /// only after the constructor runs.
        /// </summary>
        public MachineServerManager()
        {
        }

        void IPartImportsSatisfiedNotification.OnImportsSatisfied()
        {
            // Runs after MEF fills _businessEngineFactory; until then _machineServerEngine is null
            // and every operation on it throws NullReferenceException.
            _machineServerEngine = _businessEngineFactory.GetBusinessEngine<IMachineServerEngine>();
        }

        public void AddActivity(ActivityManagerData activityData)
        {
            // A call without a WCF operation context leaves ServiceCallback as the caller sent it.
            if (OperationContext.Current != null)
                activityData.ServiceCallback = OperationContext.Current.GetCallbackChannel<IMachineServerManagerServiceCallback>();

            // The activity is added on a thread-pool task, so AddActivity can return before the
            // engine holds it. The callback channel is read before the task starts, on the
            // request's own thread.
            Task.Run(() =>
            {
                // Parallel activities go to the engine's ParallelActivities collection, and all
                // others join the sequential Activities queue in arrival order.
                if (activityData.IsParallel)
                    _machineServerEngine.ParallelActivities.Add(activityData);
                else
                    _machineServerEngine.Activities.Enqueue(activityData);
            });
        }

        public bool StopActivity(string activityId)
        {
            return _machineServerEngine.StopActivity(activityId);
        }

        public bool ChangeActivityStatus(string activityId, ActivityStatusEnum actitivyStatus)
        {
            return _machineServerEngine.ChangeActivityStatus(activityId, actitivyStatus);
        }

        public TestServerStatusData[] GetServerActivitiesStatus()
        {
            return _machineServerEngine.GetServerActivitiesStatus();
        }

        public CSharpCodeCompilationAttemptResponseDto CSharpCodeCompillationAttempt(CSharpCodeCompilationAttemptRequestDto data)
        {
            var customAssemblies = new List<ReferenceAssemblyInput>();

            // Each custom assembly DTO is copied into an input that keeps only its full name and
            // path. A null CustomAssemblies list throws here.
            foreach (var assemblyDto in data.CustomAssemblies)
            {
                var assemblyInput = new ReferenceAssemblyInput
                {
                    FullName = assemblyDto.FullName,
                    Path = assemblyDto.Path
                };
                customAssemblies.Add(assemblyInput);
            }

            var input = new AlraLio.Business.Contracts.Compilation.Input.CompilationAttemptInput
            {
                Code = data.Code,
                CustomAssemblies = customAssemblies
            };

            var resultFromEngine = _machineServerEngine.CSharpCodeCompillationAttempt(input);


            // Only the success flag and the compilation messages from the engine result reach the
            // response.
            return new CSharpCodeCompilationAttemptResponseDto(resultFromEngine.IsCompilationSuccessful, resultFromEngine.CompilationMessages);
        }
    }
}
