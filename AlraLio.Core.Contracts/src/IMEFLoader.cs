namespace AlraLio.Core.Contracts
{
    /// <summary>
    /// Marks a bootstrapper whose assembly folder holds the parts to compose.
    /// </summary>
    public interface IMEFLoader
    {
    }
}
