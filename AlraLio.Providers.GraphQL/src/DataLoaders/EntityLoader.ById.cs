using GraphQL;
using GraphQL.DataLoader;
using System.Threading.Tasks;

namespace AlraLio.Providers.GraphQL.DataLoaders
{
    public partial class EntityLoader<T>
    {
        /// <summary>
        /// Ids asked for in the same execution are loaded in one repository call; an unknown id gives null.
        /// </summary>
        public Task<T> LoadByIdAsync(long id)
        {
            return _dataLoader.Context
                .GetOrAddBatchLoader<long, T>(GetKey(nameof(LoadByIdAsync)), _repository.FindAsync)
                .LoadAsync(id)
                .GetResultAsync();
        }
    }
}
