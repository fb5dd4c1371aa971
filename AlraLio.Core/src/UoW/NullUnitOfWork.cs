/*
 * No-op unit of work exposed through the Singleton base: saving does nothing, and soft delete
 * starts enabled.
 */
using System.Threading.Tasks;
using AlraLio.Abstractions.Patterns;

namespace AlraLio.Core.UoW
{
    public class NullUnitOfWork : Singleton<NullUnitOfWork>, IUnitOfWork
    {
        public bool IsSoftDeleteEnabled { get; set; } = true;

        public void SaveChanges() {
        }

        public Task SaveChangesAsync() {
            // Returns an already completed task.
            return Task.FromResult(1);
        }
    }
}
