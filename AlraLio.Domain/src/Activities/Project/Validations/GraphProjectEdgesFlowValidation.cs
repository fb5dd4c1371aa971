/*
 * Checks that each node's outgoing edges give at most one route for each outcome. It returns an
 * empty result when the project has no edges; otherwise it adds one item per node. An All edge
 * counts toward the success, error and alert outcomes at once.
 */
using System.Collections.Generic;
using System.Linq;
using AlraLio.Core.Domain.Validation;
using AlraLio.Domain.Activities.Project.Entities;
using AlraLio.Domain.Activities.Project.ValueObjects;

namespace AlraLio.Domain.Activities.Project.Validations
{
    /// <summary>
    /// Valida o fluxo de execução dos nodos.
    /// </summary>
    public class GraphProjectEdgesFlowValidation : Validation<GraphProjectActivity>
    {
        /// <summary>
        /// Because All is in all three sets, All plus any other edge makes one count reach 2. For
        /// example, All plus Error gives errorEdges 2, which is invalid.
        /// </summary>
        private static IEnumerable<GraphProjectEdgeCondition> _successConditions = new[] { GraphProjectEdgeCondition.Success, GraphProjectEdgeCondition.All };
        private static IEnumerable<GraphProjectEdgeCondition> _errorConditions = new[] { GraphProjectEdgeCondition.Error, GraphProjectEdgeCondition.All };
        private static IEnumerable<GraphProjectEdgeCondition> _alertConditions = new[] { GraphProjectEdgeCondition.SuccessWithAlerts, GraphProjectEdgeCondition.All };

        /// <inheritdoc/>
        public override ValidationResult Validate(GraphProjectActivity instance)
        {
            // The early return happens before Nodes is enumerated.
            if (instance.Edges.IsNullOrEmpty())
                return new ValidationResult();

            var validations = new List<ValidationItem>(); 

            foreach (var node in instance.Nodes)
            {
                validations.Add(ValidateNode(node, instance));
            }

            return new ValidationResult(validations);
        }

        private static ValidationItem ValidateNode(GraphProjectNode node, GraphProjectActivity project)
        {
            var projectEdges = project.Edges.Where(x => x.SourceNodeUid == node.Uid);
 
            // Zero or one outgoing edge is always valid, even a single All.
            var isValid = !projectEdges.Any() || projectEdges.Count() == 1;

            if (projectEdges.Count() > 1)
            {
                var successEdges = projectEdges.Count(x => _successConditions.Contains(x.Condition));
                var errorEdges = projectEdges.Count(x => _errorConditions.Contains(x.Condition));
                var alertEdges = projectEdges.Count(x => _alertConditions.Contains(x.Condition));

                // Example: Success, Error and SuccessWithAlerts give counts 1, 1 and 1, which is
                // valid. Two Success edges give successEdges 2, which is invalid. projectEdges is
                // a deferred query, so it is re-enumerated by each Count.
                isValid = successEdges <= 1 && errorEdges <= 1 && alertEdges <= 1;
            }

            return new ValidationItem($"{nameof(GraphProjectActivity.Nodes)}[{node.Uid}]", isValid, $"Cada nodo deve conter apenas 1 fluxo de sucesso, 1 fluxo de erro e 1 fluxo de alerta");
        }
    }
}
