using AlraLio.Engine.WinForms.Abstractions;

namespace AlraLio.Domain.Activities.WinForms.Entities
{
    /// <summary>
    /// Ação que atua sobre um form e pode ser atribuída a uma com WinFormsScriptActivity
    /// </summary>
    public class WinFormsFormAction : 
        WinFormsAction, 
        IWinFormsFormActionInput
    {
        /// <summary>
        /// Comportamento utilizado na ação do form
        /// </summary>
        public FormBehavior Behavior { get; set; }
        
        /// <summary>
        /// Nome do parâmetro utilizado pelo comportamento da ação
        /// </summary>
        public string TargetName { get; set; }

        /// <inheritdoc />
        public override object Clone()
            => new WinFormsFormAction()
            {
                Code = Code,
                SortKey = SortKey,
                WinFormsScriptActivity = WinFormsScriptActivity,
                WinFormsScriptActivityId = WinFormsScriptActivityId,
                Behavior = Behavior,
                TargetName = TargetName
            };

        /// <inheritdoc />
        public override string ToString()
        {
            // Describes the action for display; an unmapped behavior yields the fallback text.
            return Behavior switch
            {
                FormBehavior.Close => $"Fechar form {TargetName}",
                FormBehavior.GoToForm => $"Ir para o form {TargetName}",
                FormBehavior.Refresh => $"Atualizar form {TargetName}",
                _ => "Ação não definida",
            };
        }
    }
}
