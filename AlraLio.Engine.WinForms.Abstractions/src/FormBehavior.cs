/*
 * Lists what an action does to a form: close it, go to it, or refresh it.
 */
namespace AlraLio.Engine.WinForms.Abstractions
{
    public enum FormBehavior : byte
    {
        Close = 1,

        GoToForm = 2,

        Refresh = 4
    }
}
