/*
 * Plain value holding a usage percentage and a multiplier for a timer's resource usage. The
 * parameterless constructor leaves both at zero, and the two-argument one sets them in order.
 */
using AlraLio.Engine.WinForms.Abstractions;

namespace AlraLio.Domain.Activities.WinForms.ValueObjects
{
    /// <summary>
    /// Modificações de recursos de uma activity
    /// </summary>
    public class WinFormsTimerResourceUsageModifier : IWinformsTimerResourceUsageModifierInput
    {
        ///<inheritdoc />
        public WinFormsTimerResourceUsageModifier() { }

        ///<inheritdoc />
        public WinFormsTimerResourceUsageModifier(int usagePercent, int multiplier) : this()
        {
            UsagePercent = usagePercent;
            Multiplier = multiplier;
        }

        ///<inheritdoc />
        public int UsagePercent { get; set; }
        
        ///<inheritdoc />
        public int Multiplier { get; set; }
    }
}
