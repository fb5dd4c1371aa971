/*
 * Replays a recorded Windows Forms script against a running process through the playback engine.
 * The target process id comes from the DTO in playback mode, or otherwise from the first
 * IProcessResource in the shared resources. The timer, window-wait and CPU and memory limit
 * settings go to Start together with the actions sorted by Order. The engine's per-action events
 * are relayed as this action's status and completion events. A normal return from Start gives
 * Success, and any exception it throws gives Failed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using AlraLio.Common.Contracts;
using AlraLio.Common.Contracts.Dtos;
using AlraLio.Core.Common.Exceptions;
using AlraLio.Engine.Common;
using AlraLio.Core.Contracts;

namespace AlraLio.Business.Contracts
{
    [DataContract]
    public class WinFormRecordAction : AlraLioActionBase
    {
        [DataMember]
        public WinFormRecordDto WinFormRecord { get; set; }

        public override TestResult DoWork(IEnumerable<IResourceExchange> resourceExchange, System.Threading.CancellationToken cancellationToken)
        {
            int processId;

            // In playback mode the DTO's AgainstProcessId is used and the resources are not
            // consulted.
            if (WinFormRecord.IsPlayback == true)
                processId = WinFormRecord.AgainstProcessId;
            else
            {
                // Thrown outside the try block below, so a missing process resource reaches the
                // caller as an exception instead of a Failed result.
                if (!resourceExchange.Any(r => r is IProcessResource))
                    throw new ResourceNotFoundException("Execução de Script de Teste necessista de um recurso do tipo IProcessResource.");

                var processDto = (IProcessResource)resourceExchange.First(r => r is IProcessResource);

                processId = processDto.ProcessId;
            }
                

            var playbackEngine = alraLioEngineFactory.GetBusinessEngine<IPlaybackEngine>();
            // Handlers are attached to the engine instance obtained on each call and are not
            // detached here.
            playbackEngine.ActionExecuting += playbackEngine_ActionExecuting;
            playbackEngine.ActionExecuted += playbackEngine_ActionExecuted;
            
            // Version removes the dots from the product version, so 2.1.0 becomes 210; without a
            // ProductVersion it is "Padrao".
            var playbackData = new PlaybackConfigData
            {
                TimeBetweenActions = new TimeBetweenActionsData 
                {
                    FixedOrRandomTimer = WinFormRecord.TimerType,
                    FixedValue = WinFormRecord.TimerFixedValue
                },
                TimeForWindows = new TimeBetweenActionsData
                {
                    FixedOrRandomTimer = WinFormRecord.TimerWindowType,
                    FixedValue = WinFormRecord.TimerWindowFixedValue
                },
                PlaybackHardwareBasedTimeout = new PlaybackHardwareBasedTimeout
                {
                    CpuLimit = WinFormRecord.CpuLimit,
                    MemoryLimit = WinFormRecord.MemoryLimit,
                    CpuTimeout = WinFormRecord.CpuTimeout,
                    MemoryTimeout = WinFormRecord.MemoryTimeout,
                },
                Version = this.ProductVersion != null ? this.ProductVersion.Version.Replace(".", string.Empty) : "Padrao"
            };

            // Deferred query: the sorting and projection run only when the engine enumerates it.
            var winFormActions = WinFormRecord.WinFormRecordActions.OrderBy(o => o.Order).Select(x => new WinFormActionParams
            {
                Action = x.WinFormActionBase,
                CSharpCode = x.CSharpCode,
                CSharpCodeExecutionTime = x.CSharpCodeExecutionTime,
            });

            try
            {
                playbackEngine.Start(processId, winFormActions, playbackData, cancellationToken);
                return new TestResult(TestStatusEnum.Success, Id, WinFormRecord.Name, "Script Windows Forms executado com sucesso.")
                {
                    ActivityType = this.GetType().Name
                };
            }
            catch (Exception ex)
            {
                // Appends the inner exception's message directly after the outer one with no
                // separator; with no inner exception nothing is appended.
                return new TestResult(TestStatusEnum.Failed,
                                Id,
                                WinFormRecord.Name,
                                ex.Message + ex.InnerException?.Message)
                {
                    ActivityType = this.GetType().Name
                };
            }
        }

        void playbackEngine_ActionExecuted(object sender, ActionExecutedEventArgs e)
        {
            // Forwards the engine's percentage unchanged as this action's completion.
            OnActivityCompletion(new ActivityCompletionEventArgs(e.Percentage));
        }

        void playbackEngine_ActionExecuting(object sender, ActionExecutingEventArgs e)
        {
            OnActivityStatus(new ActivityStatusEventArgs("Ação " + e.Action + " iniciada."));
        }
    }
}
