/*
 * Button sets a message box can show, numbered from 0 to 5.
 */
namespace AlraLio.Engine.WinForms.Abstractions
{
    public enum MessageBoxButtons
    {
        OK = 0,
        OKCancel = 1,
        AbortRetryIgnore = 2,
        YesNoCancel = 3,
        YesNo = 4,
        RetryCancel = 5,
    }
}
