using Newtonsoft.Json;
using AlraLio.Engine.WinForms.Abstractions;
using AlraLio.Engine.WinForms.Abstractions.Controls;

namespace AlraLio.Domain.Activities.WinForms.Entities
{
    /// <summary>
    /// Propriedades em comum uma ação que atua sobre um controle que pode ser atribuído a uma ação no WinFormsScriptActivity
    /// </summary>
    public abstract class WinFormsControlAction : 
        WinFormsAction, 
        IWinFormsControlActionInput
    {
        /// <summary>
        /// Informações do controle que a ação atua
        /// </summary>
        public WinFormsControl Control { get; set; }
        
        /// <summary>
        /// Exposes Control through the engine interface under its abstract input type.
        /// </summary>
        IWinFormsControlInput IWinFormsControlActionInput.Control => Control;
    }
}
