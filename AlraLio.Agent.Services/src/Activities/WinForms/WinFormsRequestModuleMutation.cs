/*
 * Defines two GraphQL mutations for WinForms script runs. winFormsRequest turns the script
 * argument into an engine execution plan, registers it with the request manager, creates a
 * cancellation source and starts execution on a background task. It returns the new request id at
 * once. cancelWinFormsRequest signals the source stored under a given id.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using GraphQL;
using GraphQL.Types;
using AlraLio.Agent.Services.Activities.WinForms.Input;
using AlraLio.Agent.Services.Activities.WinForms.Type;
using AlraLio.Domain.Activities.WinForms.Contracts;
using AlraLio.Domain.Activities.WinForms.Dtos;
using AlraLio.Domain.Activities.WinForms.Entities;
using AlraLio.Engine.WinForms;

namespace AlraLio.Agent.Services.Activities.WinForms
{
    public class WinFormsRequestModuleMutation : ObjectGraphType
    {
        private readonly IWinFormsRequestManager _requestManager;
        private readonly IWinFormsRequestCancellationTokenSourceManager _cancellationTokenManger;
        /// <summary>
        /// Chains to the parameterless constructor first, so the fields are defined before the
        /// managers are assigned; the resolvers read the managers only when a request runs.
        /// </summary>
        public WinFormsRequestModuleMutation(
            IWinFormsRequestManager requestManager,
            IWinFormsRequestCancellationTokenSourceManager cancellationTokenManger) : this()
        {
            _requestManager = requestManager ?? throw new ArgumentNullException(nameof(requestManager));
            _cancellationTokenManger = cancellationTokenManger ?? throw new ArgumentNullException(nameof(cancellationTokenManger));
        }

        public WinFormsRequestModuleMutation()
        {
            Field<IdGraphType>()
                    .Name("winFormsRequest")
                    .Argument<NonNullGraphType<WinFormsScriptInput>>("script", "requisição de script")
                    .Resolve(WinFormsRequest);

            Field<IdGraphType>()
                  .Name("cancelWinFormsRequest")
                  .Argument<NonNullGraphType<IdGraphType>>("id", "id do request")
                  .Resolve(CancelWinFormsRequest);
            

        }

        private object WinFormsRequest(IResolveFieldContext<object> context)
        {
            var scriptDto = context.GetArgument<WinFormsScriptActivityDto>("script");

            var engineInput = new WinFormsExecutionPlanInput
            {
                Script = new WinFormsScriptActivity
                {
                    Actions = scriptDto.Actions.Select(x => x.ConvertToWinFormsAction()).ToArray(),
                    CpuUsageModifier = scriptDto.CpuUsageModifier.ConvertToWinFormsTimerResourceUsageModifier(),
                    MemoryUsageModifier = scriptDto.MemoryUsageModifier.ConvertToWinFormsTimerResourceUsageModifier(),
                    TimeBetweenActionsTimeoutTimer = scriptDto.TimeBetweenActionsTimeoutTimer.ConvertToWinFormsTimer(),
                    TimeBetweenWindowsTimeoutTimer = scriptDto.TimeBetweenWindowsTimeoutTimer.ConvertToWinFormsTimer(),
                },
            };

            var request = new WinFormsRequestExecution
            {
                WinFormsExecutionPlan = engineInput
            };

            // ExecuteRequest receives only a token, so the plan reaches it through the manager;
            // registering the execution first makes it available before the task starts.
            this._requestManager.AddNewRequest(request);

            var cancellationRequest = _cancellationTokenManger.CreateCancellationRequest();

            // The resolver does not await this task, so the mutation returns while the script is
            // still running.
            Task.Run(() =>
            {
                _requestManager.ExecuteRequest(cancellationRequest.CancellationTokenSource.Token);
            });

            // The returned id is the cancellation id, which is what cancelWinFormsRequest expects.
            return cancellationRequest.WinFormsRequestId;
        }

        private object CancelWinFormsRequest(IResolveFieldContext<object> context)
        {
            var winFormsRequestId = context.GetArgument<Guid>("id");

            // An id with no stored source is ignored, and the same id is returned either way.
            _cancellationTokenManger.CancelRequest(winFormsRequestId);

            return winFormsRequestId;
        }
    }
}
