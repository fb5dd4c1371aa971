/*
 * Base of every action: a sort key for ordering, plus the code attached to it.
 */
namespace AlraLio.Engine.WinForms.Abstractions
{
    public interface IWinFormsActionInput
    {
        int SortKey { get; }
        IWinFormsActionCodeInput Code { get; }
    }
}
