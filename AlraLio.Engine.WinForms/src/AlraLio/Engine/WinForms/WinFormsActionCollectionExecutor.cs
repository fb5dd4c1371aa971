/*
 * Runs a script's actions one after another in SortKey order through the action executor, pausing
 * between actions and stopping at the first failure or cancellation. It raises an event before and
 * after each action, and the second event carries percent progress. Both the pause and each
 * action's timeout start from the script's timers in seconds and grow when CPU or memory usage
 * crosses the script's thresholds.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using AlraLio.Engine.WinForms.Abstractions;
using AlraLio.Engine.WinForms.Abstractions.Events;
using AlraLio.Engine.WinForms.Exceptions;
using AlraLio.Engine.WinForms.ResourceMonitoring;

namespace AlraLio.Engine.WinForms
{
    public class WinFormsActionCollectionExecutor : IWinFormsActionCollectionExecutor
    {
        private readonly IWinFormsActionExecutor _winFormActionExecutor;
        private readonly IWinFormsResourceAccessor _resourceAcessor;

        public event EventHandler<WinFormsActionExecutedEventArgs> OnAfterExecuteAction;
        public event EventHandler<WinFormsActionExecutingEventArgs> OnBeforeExecuteAction;

        public WinFormsActionCollectionExecutor(
            IWinFormsActionExecutor winFormActionExecutor,
            IWinFormsResourceAccessor resourceAcessor)
        {
            _winFormActionExecutor = winFormActionExecutor ?? throw new ArgumentNullException(nameof(winFormActionExecutor));
            _resourceAcessor = resourceAcessor ?? throw new ArgumentNullException(nameof(resourceAcessor));
        }

        private void Executing(object sender, IWinFormsActionInput action)
        {
            OnBeforeExecuteAction?.Invoke(sender, new WinFormsActionExecutingEventArgs(action));
        }
        private void Executed(
            object sender, 
            int executionNumber, 
            IWinFormsActionResult actionResult, 
            int actionsCount)
        {
            // Progress is the share of actions done, so the 3rd of 4 actions reports 3 / 4 * 100 =
            // 75.
            var argumentsToSend = new WinFormsActionExecutedEventArgs((float)executionNumber / (float)actionsCount *100f, actionResult);
            OnAfterExecuteAction?.Invoke(sender, argumentsToSend);
        }

        public void Execute(IWinFormsExecutionPlanInput input,
        CancellationToken cancellationToken)
        {
            if (input.Script.Actions == null || !input.Script.Actions.Any())
            {
                throw new InvalidOperationException("O Script não possui ações para serem executadas.");
            }

            // Replaces the executor's client before the first action; the action executor is a
            // registered singleton, so this also replaces the client any other user of it holds.
            _winFormActionExecutor.StartNew();
            int executedNumber = 0;
            foreach (var action in input.Script.Actions
                .OrderBy(x => x.SortKey))
            {
                cancellationToken.ThrowIfCancellationRequested();
                // No pause precedes an action whose SortKey is 0, so a script numbered from 0
                // starts at once while each later action waits.
                if (action.SortKey != 0)
                {
                    WaitTimeBetweenActions(input, cancellationToken);
                }

                Executing(this, action);
                var timeout = GetTimeout(input, input.Script.TimeBetweenWindowsTimeoutTimer);
                var actionResult = _winFormActionExecutor.ExecuteAsync(action, timeout).GetAwaiter().GetResult();
                // The counter is incremented before use, so the first finished action reports 1,
                // not 0.
                Executed(this, ++executedNumber, actionResult, input.Script.Actions.Count);

                // The completion event fires before this check, so listeners also see the failing
                // result.
                if (actionResult.IsError)
                {
                    throw new WinFormsActionException($"Erro na ação {action.SortKey} [{action.GetType().Name} - {actionResult.ActionCommandResult}].{actionResult.Log}");
                }
            }
        }

        private int GetTimeout(IWinFormsExecutionPlanInput input, IWinFormsTimerInput timerInput)
        {
            var cpuTimerModifier = new WinformsTimerResourceUsageModifierInput(input.Script.CpuUsageModifier);
            var memoryTimerModifier = new WinformsTimerResourceUsageModifierInput(input.Script.MemoryUsageModifier);

            cpuTimerModifier.BindResource(_resourceAcessor.GetCpu());
            memoryTimerModifier.BindResource(_resourceAcessor.GetMemory());
            
            cpuTimerModifier.BindTimer(timerInput);
            memoryTimerModifier.BindTimer(timerInput);

            // Each Diff is what its modifier adds on top of the base: base 10 with a triggered CPU
            // multiplier of 3 and an untriggered memory modifier gives 10 + 20 + 0 = 30.
            return timerInput.Value + cpuTimerModifier.Diff + memoryTimerModifier.Diff;
        }
        private void WaitTimeBetweenActions(IWinFormsExecutionPlanInput input, CancellationToken cancellationToken)
        {
            // A cancelled token ends the wait early, and Wait then throws an AggregateException
            // that wraps the cancellation.
            Task.Delay((int)TimeSpan.FromSeconds(GetTimeout(input, input.Script.TimeBetweenActionsTimeoutTimer)).TotalMilliseconds, cancellationToken).Wait();
        }

        public void Dispose()
        {
            _winFormActionExecutor.Dispose();
        }
    }
}
