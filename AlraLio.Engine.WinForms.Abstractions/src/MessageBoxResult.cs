/*
 * Result a message box returns; None, which is 0, is also the default value.
 */
namespace AlraLio.Engine.WinForms.Abstractions
{
    public enum MessageBoxResult
    {
        None = 0,
        OK = 1,
        Cancel = 2,
        Abort = 3,
        Retry = 4,
        Ignore = 5,
        Yes = 6,
        No = 7
    }
}
