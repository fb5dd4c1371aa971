/*
 * Fixed identity of the system-wide group: id 1, a hierarchy root built from id 1, and a factory
 * property for an in-memory copy of the group.
 */
using AlraLio.Domain.Identity.Entities;
using AlraLio.Core.Domain.Identity;
using AlraLio.Domain.Identity.Contracts;

namespace AlraLio.Domain.Identity.ValueObjects
{
    public static class AllUserGroup
    {
        public const long Id = 1L;
        /// <summary>
        /// A static field rather than a constant, since HierarchyId is built at run time.
        /// </summary>
        public static HierarchyId Hid = HierarchyId.Root(1L);
        public static UserGroup UntrackedValue 
        {
            get 
            {
                // Each read builds a new group object, so changes to one copy never reach later
                // reads. The literal 1L matches Id and RootId, making the group its own root.
                var group = new UserGroup
                {
                    Hid = Hid,
                    Id = 1L,
                    RootId = 1L,
                    Description = "Grupo geral do sistema, tudo vinculado a este grupo é público",
                    DisplayName = "Todos (público)"
                };

                return group;
            }
        }
    }
}
