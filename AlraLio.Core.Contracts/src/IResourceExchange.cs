namespace AlraLio.Core.Contracts
{
    /// <summary>
    /// A resource one activity leaves for the next ones; Id is the activity's and NodeId the
    /// project node's that produced it.
    /// </summary>
    public interface IResourceExchange
    {
        int Id { get; set; }

        int NodeId { get; set; }
    }
}
