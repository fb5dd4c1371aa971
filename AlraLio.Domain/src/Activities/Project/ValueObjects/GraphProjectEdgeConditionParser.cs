using System;
using AlraLio.Engine.Activities;

namespace AlraLio.Domain.Activities.Project.ValueObjects
{
    /// <summary>
    /// Efetua o parse do status da atividade para o status da condição do fluxo.
    /// </summary>
    public static class GraphProjectEdgeConditionParser
    {
        /// <summary>
        /// Efetua o parse do status da atividade.
        /// </summary>
        /// <param name="context"> Contexto da atividade executada. </param>
        public static GraphProjectEdgeCondition Parse(IActivityContext context)
        {
            // Failure is checked first, so a failed run that also has alerts counts as Error, not
            // SuccessWithAlerts.
            if (context.Status.IsFailed || context.Tests.IsError)
                return GraphProjectEdgeCondition.Error;

            if (context.Status.IsCompleted && !context.Status.HasAlerts)
                return GraphProjectEdgeCondition.Success;

            if (context.Status.IsCompleted && context.Status.HasAlerts)
                return GraphProjectEdgeCondition.SuccessWithAlerts;

            // Reached when the activity is neither failed, in test error, nor completed, for
            // example while it is still running.
            throw new InvalidOperationException("Status não tratado");
        }
    }
}
