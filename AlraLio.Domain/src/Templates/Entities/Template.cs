/*
 * Template entity: a display name, a dictionary of object data, the type hash that
 * TemplateBuilder.OfType writes, and navigation collections of tag links and user-group
 * permissions.
 */
using System.Collections.Generic;

using AlraLio.Core.Domain.Entities;
using AlraLio.Domain.Identity.Contracts;

namespace AlraLio.Domain.Templates.Entities
{
    public class Template : Entity, IHasUserGroupPermissions<TemplateUserGroupPermissions>
    {
        public const int DISPLAYNAME_MAX_LENGTH = 64;

        public const int TYPEHASH_MAX_LENGTH = 32;

        [System.ComponentModel.DataAnnotations.Required]
        [System.ComponentModel.DataAnnotations.MaxLength(DISPLAYNAME_MAX_LENGTH)]
        public string DisplayName { get; set; }

        /// <summary>
        /// Starts as an empty dictionary, but WithData can replace it with null.
        /// </summary>
        public IDictionary<string, object> Data { get; set; } = new Dictionary<string, object>();

        [System.ComponentModel.DataAnnotations.Required]
        [System.ComponentModel.DataAnnotations.MaxLength(TYPEHASH_MAX_LENGTH)]
        public string TypeHash { get; set; }

        /// <summary>
        /// Tags and UserGroupPermissions start null, and TemplateBuilder creates lists on first
        /// use.
        /// </summary>
        public virtual ICollection<TemplateTag> Tags { get; set; }

        public virtual ICollection<TemplateUserGroupPermissions> UserGroupPermissions { get; set; }
    }
}
