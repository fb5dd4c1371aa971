/*
 * Carries a usage percentage and a multiplier, and passes both, in that order, to the
 * WinFormsTimerResourceUsageModifier constructor.
 */
using AlraLio.Domain.Activities.WinForms.ValueObjects;

namespace AlraLio.Domain.Activities.WinForms.Dtos
{
    public class WinFormsTimerResourceUsageModifierDto
    {
        public int UsagePercent { get; set; }

        public int Multiplier { get; set; }

        public WinFormsTimerResourceUsageModifier ConvertToWinFormsTimerResourceUsageModifier()
        {
            return new WinFormsTimerResourceUsageModifier(UsagePercent, Multiplier);
        }
    }
}
