using Newtonsoft.Json;
using System;
using AlraLio.Core.Domain.Entities;
using AlraLio.Domain.Activities.WinForms.Contracts;
using AlraLio.Domain.Activities.WinForms.ValueObjects;
using AlraLio.Engine.WinForms.Abstractions;

namespace AlraLio.Domain.Activities.WinForms.Entities
{
    /// <summary>
    /// Propriedades em comum que uma ação de WinFormsScriptActivity deve possuir
    /// </summary>
    public abstract class WinFormsAction : 
        Entity, 
        IWinFormsScriptRelated, 
        IWinFormsActionInput,
        ICloneable
    {
        /// <summary>
        /// A cópia do objeto atual
        /// </summary>
        /// <returns></returns>
        public abstract object Clone();

        /// <summary>
        /// Ordenação
        /// </summary>
        public int SortKey { get; set; }
        
        /// <summary>
        /// Propriedades de código
        /// </summary>
        public WinFormsActionCode Code { get; set; }
        
        /// <summary>
        /// Identificador da activity pai
        /// </summary>
        [JsonIgnore]
        public long WinFormsScriptActivityId { get; set; }
        
        /// <summary>
        /// Instância da activity pai
        /// </summary>
        [JsonIgnore]
        public virtual WinFormsScriptActivity WinFormsScriptActivity { get; set; }
        
        /// <summary>
        /// Explicit implementation exposes the concrete code object through the engine interface
        /// without a second property.
        /// </summary>
        IWinFormsActionCodeInput IWinFormsActionInput.Code => Code;
    }
}
