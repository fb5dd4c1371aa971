using System.Collections.Generic;
using AlraLio.Engine.WinForms.Abstractions;

namespace AlraLio.Engine.WinForms
{
    /// <summary>
    /// A WinForms script: its actions, the pacing timers and the CPU and memory modifiers that
    /// lengthen those timers under load.
    /// </summary>
    public interface IWinFormsScriptInput
    {
        ICollection<IWinFormsActionInput> Actions { get; }
        IWinFormsTimerInput TimeBetweenActionsTimeoutTimer { get; }
        IWinFormsTimerInput TimeBetweenWindowsTimeoutTimer { get; }
        IWinformsTimerResourceUsageModifierInput CpuUsageModifier { get; }
        IWinformsTimerResourceUsageModifierInput MemoryUsageModifier { get; }
    }
}
