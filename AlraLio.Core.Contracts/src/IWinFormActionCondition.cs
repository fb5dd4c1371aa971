namespace AlraLio.Core.Contracts
{
    /// <summary>
    /// Implemented by user C# code run against a form control (the product version is in its Tag);
    /// a condition fails by throwing.
    /// </summary>
    public interface IWinFormActionCondition
    {
        void RunCondition(object control);
    }
}
