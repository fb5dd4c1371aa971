/*
 * Produces two items on RootNodeUid: the value must differ from its default, and it must match the
 * Uid of some node.
 */
using System.Linq;
using AlraLio.Core.Domain.Validation;
using AlraLio.Domain.Activities.Project.Entities;

namespace AlraLio.Domain.Activities.Project.Validations
{
    /// <inheritdoc/>
    public class GraphProjectShouldHaveARootNode : Validation<GraphProjectActivity>
    {
        /// <inheritdoc/>
        public override ValidationResult Validate(GraphProjectActivity instance)
        {
            // A null Nodes fails the second item without throwing. A node whose Uid is the default
            // can pass the second item while the first fails.
            return new ValidationResult(new[]
            {
                new ValidationItem(nameof(GraphProjectActivity.RootNodeUid), instance.RootNodeUid != default, "O identificador do nodo inicial é obrigatório"),
                new ValidationItem(nameof(GraphProjectActivity.RootNodeUid), instance.Nodes != null && instance.Nodes.Any(x => x.Uid == instance.RootNodeUid), "Não há nenhuma Atividade no Projeto indicada como Atividade Inicial.")
            });
        }
    }
}
