/*
 * Domain entity for a WinForms script activity, declared through attributes as type
 * "Winforms.Script" with a custom serialization loader and a required process resource. It holds
 * the two timers, the two resource-usage modifiers and the action list. It exposes them to the
 * engine through explicit IWinFormsScriptInput members.
 */
using System.Collections.Generic;
using System.Linq;
using AlraLio.Domain.Activities.Entities;
using AlraLio.Domain.Activities.Serialization;
using AlraLio.Domain.Activities.WinForms.Serialization;
using AlraLio.Engine.Activities.Meta;
using AlraLio.Engine.Applications;
using AlraLio.Engine.WinForms;
using AlraLio.Engine.WinForms.Abstractions;
using AlraLio.Domain.Activities.WinForms.ValueObjects;

namespace AlraLio.Domain.Activities.WinForms.Entities
{
    /// <summary>
    /// Atividade WinForms
    /// </summary>
    [ActivityType("Winforms.Script", "Script do WinForms")]
    [ActivitySerializationLoader(typeof(WinFormsScriptActivitySerializationLoader))]
    [ActivityResourceDependency(typeof(IProcessResource), "Processo WinForms", necessary: true)]
    public class WinFormsScriptActivity : Activity, IWinFormsScriptInput
    {
        public WinFormsTimer TimeBetweenActionsTimeoutTimer { get; set; }

        public WinFormsTimer TimeBetweenWindowsTimeoutTimer { get; set; }

        public WinFormsTimerResourceUsageModifier CpuUsageModifier { get; set; }

        public WinFormsTimerResourceUsageModifier MemoryUsageModifier { get; set; }

        public virtual ICollection<WinFormsAction> Actions { get; set; }

        /// <summary>
        /// Builds a new list on every access, so adding to it does not change the entity's Actions;
        /// if Actions is null, Select throws.
        /// </summary>
        ICollection<IWinFormsActionInput> IWinFormsScriptInput.Actions => Actions.Select(x => (IWinFormsActionInput)x).ToList();

        /// <summary>
        /// The remaining explicit members return the domain objects themselves, typed as their
        /// input interfaces.
        /// </summary>
        IWinFormsTimerInput IWinFormsScriptInput.TimeBetweenActionsTimeoutTimer => TimeBetweenActionsTimeoutTimer;

        IWinFormsTimerInput IWinFormsScriptInput.TimeBetweenWindowsTimeoutTimer => TimeBetweenWindowsTimeoutTimer;

        IWinformsTimerResourceUsageModifierInput IWinFormsScriptInput.CpuUsageModifier => CpuUsageModifier;

        IWinformsTimerResourceUsageModifierInput IWinFormsScriptInput.MemoryUsageModifier => MemoryUsageModifier;
    }
}
