using AlraLio.Domain.Activities.CSharpCode.ValueObjects;
using AlraLio.Engine.WinForms.Abstractions;

namespace AlraLio.Domain.Activities.WinForms.ValueObjects
{
    /// <summary>
    /// Valor que contém informações do código de ação do activity
    /// </summary>
    public class WinFormsActionCode : CSharpScript, IWinFormsActionCodeInput
    {
        /// <summary>
        /// Momento da execução do código
        /// </summary>
        public WinFormsActionCodeExecutionTime ExecutionTime { get; set; }
    }
}
