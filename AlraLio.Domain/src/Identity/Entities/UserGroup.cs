/*
 * User group kept in a tree of groups, with soft delete through DeletedAt. It carries a display
 * name, a description, its members and the addresses to notify.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

using AlraLio.Core.Domain.Contracts;
using AlraLio.Core.Domain.Entities;

namespace AlraLio.Domain.Identity.Entities
{
    public class UserGroup : TreeEntityWithRootBranch<UserGroup>, ISoftDelete
    {
        public const int TREE_MAX_DEEP = 16;
        public const int DISPLAYNAME_MAX_LENGTH = 64;
        public const int DESCRIPTION_MAX_LENGHT = 256;

        [Required, MaxLength(DISPLAYNAME_MAX_LENGTH)]
        public string DisplayName { get; set; }

        [Required, MaxLength(DESCRIPTION_MAX_LENGHT)]
        public string Description { get; set; }

        public virtual ICollection<UserGroupMember> Members { get; set; }

        /// <summary>
        /// Lista completa de correos electrónicos completos de aquellos
        /// que quieren recibir notificaciones para esta instancia. 
        /// </summary>
        public ICollection<string> MailsAddresses { get; set; } = new List<string>();

        /// <summary>
        /// Returns the MailsAddresses collection itself. For a new group it is empty rather than
        /// null, unless the property has been replaced.
        /// </summary>
        public IEnumerable<string> GetMailsToSendNotification()
        {
            return MailsAddresses;
        }

        /// <summary>
        /// Set when the group is soft deleted. The OnUserGroupDeleted handlers act only when it has
        /// a value.
        /// </summary>
        public DateTime? DeletedAt { get; set; }

    }
}
