using AlraLio.Domain.Activities.WinForms.Entities;

namespace AlraLio.Domain.Activities.WinForms.Contracts
{
    /// <summary>
    /// By implementing this interface an entity confirms it is related to the WinFormsScriptActivity.
    /// </summary>
    public interface IWinFormsScriptRelated
    {
        long WinFormsScriptActivityId { get; set; }
        WinFormsScriptActivity WinFormsScriptActivity { get; set; }
    }
}
