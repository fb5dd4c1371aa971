using AlraLio.Core.Domain.Identity;

namespace AlraLio.Core.Domain.Entities 
{
    /// <summary>
    /// Adds a second anchor that marks where a branch inside the tree starts; it stays null unless
    /// set.
    /// </summary>
    public abstract class TreeEntityWithRootBranch<T> : TreeEntity<T> 
        where T : TreeEntityWithRootBranch<T>
    {
        /// <summary>
        /// Referencia o <see cref="Entity.Id"/> do template que iniciou o ramo chamado <see cref="RootBranch"/>.
        /// </summary>
        public long? RootBranchId { get; set; }

        /// <summary>
        /// Referencia o template que iniciou este ramo.
        /// </summary>
        public virtual T RootBranch { get; set; }

        protected TreeEntityWithRootBranch()
        {
        }
    }
}
