/*
 * Role entity with a required display name of up to 128 characters and a collection of permission
 * name strings.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using AlraLio.Core.Domain.Entities;
using AlraLio.Domain.Auth.Builders;


namespace AlraLio.Domain.Auth.Entities
{
    public class Role : Entity
    {

        public const int DISPLAYNAME_MAX_LENGTH = 128;

        [Required]
        [MaxLength(DISPLAYNAME_MAX_LENGTH)]
        public string DisplayName { get; set; }
        /// <summary>
        /// May be null; RoleBuilder.AddPermission creates the list on first use.
        /// </summary>
        public ICollection<string> Permissions { get; set; }

    }
}
