/*
 * Contract for loading one entity of type T asynchronously by its numeric id.
 */
using System.Threading.Tasks;
using AlraLio.Core.Domain.Entities;

namespace AlraLio.Providers.GraphQL.DataLoaders
{
    public interface IEntityLoader<T>
        where T : Entity
    {
        Task<T> LoadByIdAsync(long id);
    }
}
