namespace AlraLio.Domain.Activities.Contracts
{
    /// <summary>
    /// Marks an activity type that may declare custom parameters; ActivityBuilder rejects custom
    /// parameters on the other types.
    /// </summary>
    public interface IActivityWithCustomParameters
    {
    }
}
