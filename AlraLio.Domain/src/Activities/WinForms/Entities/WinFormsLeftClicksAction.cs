using AlraLio.Engine.WinForms.Abstractions;
using AlraLio.Engine.WinForms.Abstractions.Controls;

namespace AlraLio.Domain.Activities.WinForms.Entities
{
    /// <summary>
    /// Ação de clicar usando o botão esquerdo em um controle, pode ser atribuída a um controle em WinFormsScriptActivity
    /// </summary>
    public class WinFormsLeftClicksAction : 
        WinFormsControlAction, 
        IWinFormsLeftClicksActionInput
    {
        /// <summary>
        /// Comportamento utilizado pela ação durante o clique
        /// </summary>
        public LeftClicksBehavior Behavior { get; set; }

        /// <inheritdoc />
        public override object Clone()
            => new WinFormsLeftClicksAction()
            {
                Code = Code,
                SortKey = SortKey,
                WinFormsScriptActivity = WinFormsScriptActivity,
                WinFormsScriptActivityId = WinFormsScriptActivityId,
                Behavior = Behavior,
                Control = Control
            };
    }
}
