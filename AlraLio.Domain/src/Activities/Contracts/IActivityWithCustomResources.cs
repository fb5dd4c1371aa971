namespace AlraLio.Domain.Activities.Contracts
{
    /// <summary>
    /// Marks an activity type that may declare custom resources; ActivityBuilder rejects custom
    /// resources on the other types.
    /// </summary>
    public interface IActivityWithCustomResources
    {
    }
}
