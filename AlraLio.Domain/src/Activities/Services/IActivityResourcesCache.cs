using AlraLio.Domain.Activities.Entities;

namespace AlraLio.Domain.Activities.Services
{
    /// <summary>
    /// Activity resources are cached here by name.
    /// </summary>
    public interface IActivityResourcesCache
    {
        /// <summary>
        /// Determines whether the specified activity resource already exists.
        /// </summary>
        /// <param name="name">The activity resource name to search for.</param>
        /// <returns>The value of type bool that represents the boolean result of the search.</returns>
        bool ResourceAlreadyExists(string name);

        /// <summary>
        /// Retrieves the specified activity resource.
        /// </summary>
        /// <param name="name">The activity resource name.</param>
        /// <returns>The value of type ActivityResource.</returns>
        ActivityResource Get(string name);

        /// <summary>
        /// Adds the specified resource to the cache.
        /// </summary>
        /// <param name="resource">The activity resource to be added.</param>
        void Add(ActivityResource resource);
    }
}
