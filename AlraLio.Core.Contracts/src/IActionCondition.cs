namespace AlraLio.Core.Contracts
{
    /// <summary>
    /// Implemented by user C# code; a condition fails by throwing.
    /// </summary>
    public interface IActionCondition
    {
        void RunCondition(string productVersion);
    }
}
