using System.Linq;
using AlraLio.Core.Domain.Validation;
using AlraLio.Domain.Activities.Project.Entities;

namespace AlraLio.Domain.Activities.Project.Validations
{
    /// <summary>
    /// Valida se o nodo possui ao menos um nodo com resultado não ignorado.
    /// </summary>
    public class GraphProjectActivityShouldHaveAtLeastOneNotIgnoredNodeValidator : Validation<GraphProjectActivity>
    {
        /// <inheritdoc/>
        public override ValidationResult Validate(GraphProjectActivity instance)
        {
            // All returns true on an empty node list, so a project with no nodes also fails this
            // check.
            return new ValidationResult(new[]
            {
                new ValidationItem(nameof(GraphProjectActivity.Nodes), 
                    !instance.Nodes.All(x => x.IgnoreResult), 
                    "Não é possível ignorar o resultado de todas as atividades deste projeto. Deve haver no mínimo um resultado.")
            });
        }
    }
}
