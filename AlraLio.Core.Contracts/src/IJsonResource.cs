namespace AlraLio.Core.Contracts
{
    public interface IJsonResource : IResourceExchange
    {
        /// <summary>
        /// Deserializes the JSON held by the resource.
        /// </summary>
        T GetResource<T>() where T : new();
    }
}
