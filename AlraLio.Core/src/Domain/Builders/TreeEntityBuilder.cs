/*
 * Builds tree nodes that start as their own root, with RootId and Hid derived from the Id.
 * Attaching a parent or changing the Id recomputes these, keeping the node's path consistent with
 * its ancestry.
 */
using AlraLio.Core.Domain.Entities;
using AlraLio.Core.Domain.Identity;

namespace AlraLio.Core.Domain.Builders 
{
    public abstract class TreeEntityBuilder<T> : EntityBuilder<T> 
        where T : TreeEntity<T>, new()
    {
        protected TreeEntityBuilder(IEntityBuilderServices<T> services) : base(services)
        {
            // The base constructor has already assigned Id, so the node starts as the root of a
            // one-node tree.
            Instance.RootId = Instance.Id;
            Instance.Hid = HierarchyId.Root(Instance.Id);
        }

        public virtual TreeEntityBuilder<T> WithParent(T parent)
        {
            // Inherits the parent's root and extends the parent's path with this node's Id.
            Instance.ParentId = parent.Id;
            Instance.RootId = parent.RootId;
            Instance.Hid = parent.Hid.Child(Instance.Id);

            return this;
        }

        /// <summary>
        /// A root's RootId and every node's path end in its own Id, so both follow the new Id.
        /// </summary>
        public override EntityBuilder<T> SetId(long id)
        {
            // Captured before base.SetId overwrites Id; base.SetId throws before changing anything
            // if the entity is attached.
            var oldId = Instance.Id;
            base.SetId(id);
            if (Instance.RootId == oldId)
                Instance.RootId = id;
            // Keeps everything in the path before its last '/' and appends the new Id as a child.
            Instance.Hid = HierarchyId.Parse(Instance.Hid.Path.Substring(0, Instance.Hid.Path.LastIndexOf('/'))).Child(id);

            return this;
        }
    }
}
