/*
 * Runs a WinForms script activity through an action-collection executor while reporting progress
 * to the activity status. Text actions first get environment variables substituted, and the status
 * is sized to the action count. Handlers attached to the executor's before and after events record
 * one stage for each action and one for its result. The executor performs the actual execution;
 * this engine attaches to it only for the length of one run and disposes it along with itself.
 */
using System;
using System.Linq;
using AlraLio.Domain.Activities.WinForms.Entities;
using AlraLio.Engine.Activities;
using AlraLio.Engine.Activities.Status;
using AlraLio.Engine.WinForms;
using AlraLio.Engine.WinForms.Abstractions;
using AlraLio.Engine.WinForms.Abstractions.Events;

namespace AlraLio.Domain.Activities.WinForms.Engine
{
    public class WinFormsScriptActivityEngine : IActivityEngine<WinFormsScriptActivity>
    {
        private readonly IWinFormsActionCollectionExecutor _actionCollectionExecutor;

        public WinFormsScriptActivityEngine(IWinFormsActionCollectionExecutor actionCollectionExecutor)
        {
            _actionCollectionExecutor = actionCollectionExecutor ?? throw new ArgumentNullException(nameof(actionCollectionExecutor));
        }

        public void Execute(IActivityContext<WinFormsScriptActivity> context)
        {
            // Checked before any text is rewritten or the status is touched, so a cancelled run
            // leaves the activity unchanged.
            context.CancellationToken.ThrowIfCancellationRequested();

            SetEnvironmentVariables(context);

            // TotalSteps equals the action count, matching the single increment of steps made
            // before each executed action.
            context.Status.Configure(a => a.TotalSteps = context.Activity.Actions.Count);
            context.Status.AddStage(0, "Script WinForms iniciado.");

            var winFormsExecutionPlan = new WinFormsExecutionPlanInput
            {
                Script = context.Activity,
            };
            var steps = 0;

            // The handlers are removed when the run ends, so a later run on the same engine
            // reports only its own actions.
            EventHandler<WinFormsActionExecutingEventArgs> onBefore = (_, args) =>
            {
                var additionalInfo = string.Empty;
                if (args.Action is WinFormsControlAction)
                    additionalInfo = ((WinFormsControlAction)args.Action).Control.Name;
                else if (args.Action is WinFormsTimeoutAction)
                    additionalInfo = $"{((WinFormsTimeoutAction)args.Action).Timeout} segundos";

                // steps is incremented before each action and the result stage reuses it, so two
                // actions give stages 0, 1, 1, 2, 2.
                context.Status.AddStage(++steps, $"Executando ação {args.Action.SortKey} - {args.Name} {additionalInfo}");
            };
            EventHandler<WinFormsActionExecutedEventArgs> onAfter = (_, args) =>
            {
                context.Status.AddStage(steps, "Resultado da execução: " + (args.ActionResult.IsError ? "Falha" : "Sucesso"));
            };
            _actionCollectionExecutor.OnBeforeExecuteAction += onBefore;
            _actionCollectionExecutor.OnAfterExecuteAction += onAfter;
            try
            {
                _actionCollectionExecutor.Execute(winFormsExecutionPlan, context.CancellationToken);
            }
            finally
            {
                _actionCollectionExecutor.OnBeforeExecuteAction -= onBefore;
                _actionCollectionExecutor.OnAfterExecuteAction -= onAfter;
            }

            // Reached only if the executor returns without throwing.
            context.Status.SetCompleted("Script WinForms finalizado.");
        }

        private static void SetEnvironmentVariables(IActivityContext<WinFormsScriptActivity> context)
        {
            var actionsWithText = context.Activity.Actions
                .Where(x => x is IWinFormsSetTextActionInput)
                .Select(x => x as IWinFormsSetTextActionInput);

            foreach (var action in actionsWithText) 
            {
                // The substituted text is stored back on the action itself, and the execution plan
                // reads it through context.Activity.
                action.Text = context.SetEnviromentVariables(action.Text);
            }
        }

        /// <summary>
        /// Disposing the engine also disposes the executor passed to the constructor.
        /// </summary>
        public void Dispose() =>
            _actionCollectionExecutor.Dispose();
    }
}
