/*
 * Input pairing a usage percentage with a multiplier, both read-only integers.
 */
namespace AlraLio.Engine.WinForms.Abstractions
{
    public interface IWinformsTimerResourceUsageModifierInput
    {
        int UsagePercent { get; }
        int Multiplier { get; }
    }
}
