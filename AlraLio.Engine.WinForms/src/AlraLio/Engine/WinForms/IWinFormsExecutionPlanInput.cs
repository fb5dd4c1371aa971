namespace AlraLio.Engine.WinForms
{
    /// <summary>
    /// The script for one run.
    /// </summary>
    public interface IWinFormsExecutionPlanInput
    {
        IWinFormsScriptInput Script { get; }
    }
}
