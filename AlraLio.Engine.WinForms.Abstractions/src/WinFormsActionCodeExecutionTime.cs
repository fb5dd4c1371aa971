/*
 * When action code runs: at the beginning of its action or at its end.
 */
namespace AlraLio.Engine.WinForms.Abstractions
{
    public enum WinFormsActionCodeExecutionTime : byte
    {
        Beginning = 0,
        End = 1
    }
}
