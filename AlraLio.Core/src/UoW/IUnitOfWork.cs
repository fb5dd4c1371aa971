/*
 * Commits pending changes, sync or async, with a switch for soft-delete behavior.
 */
using System.Threading.Tasks;

namespace AlraLio.Core.UoW
{
    public interface IUnitOfWork
    {
        bool IsSoftDeleteEnabled { get; set; }
        void SaveChanges();
        Task SaveChangesAsync();
    }
}
