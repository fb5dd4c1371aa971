/*
 * Produces a single item on Nodes that passes only when IsNullOrEmpty reports false, so a project
 * without nodes fails.
 */
using AlraLio.Core.Domain.Validation;
using AlraLio.Domain.Activities.Project.Entities;

namespace AlraLio.Domain.Activities.Project.Validations
{
    /// <inheritdoc/>
    public class GraphProjectShouldHaveOneNodeOrMore : Validation<GraphProjectActivity>
    {
        /// <inheritdoc/>
        public override ValidationResult Validate(GraphProjectActivity instance)
        {
            return new ValidationResult(
                new ValidationItem(nameof(GraphProjectActivity.Nodes), !instance.Nodes.IsNullOrEmpty(), "O projeto deve possuir um ou mais nodos")
            );
        }
    }
}
