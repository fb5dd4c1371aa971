/*
 * Input exposing a single read-only integer timer value.
 */
namespace AlraLio.Engine.WinForms.Abstractions
{
    public interface IWinFormsTimerInput
    {
        int Value { get; }
    }
}
