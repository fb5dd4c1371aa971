/*
 * Defines the server entity: a required, length-limited name, an optional description, and a
 * virtual collection of the user-group permissions that apply to it.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using AlraLio.Core.Domain.Entities;
using AlraLio.Domain.Identity.Contracts;
using AlraLio.Engine.Activities.Servers;

namespace AlraLio.Domain.Servers.Entities
{
    public class Server : Entity, IServer, IHasUserGroupPermissions<ServerUserGroupPermissions>
    {
        /// <summary>
        /// Backing field for Name; the setter lowercases with the invariant culture, so "Alpha" is
        /// stored as "alpha", and null stays null.
        /// </summary>
        private string _name;

        public const int NAME_MAX_LENGTH = 64;

        public const int DESCRIPTION_MAX_LENGTH = 512;

        /// <summary>
        /// Nome do servidor
        /// </summary>
        [Required(ErrorMessage = "O nome do servidor é obrigatório")]
        [MaxLength(NAME_MAX_LENGTH, ErrorMessage = "O tamanho máximo do nome do servidor é 64 caracteres")]
        public string Name { get => _name; set => _name = value?.ToLowerInvariant(); }

        [MaxLength(DESCRIPTION_MAX_LENGTH, ErrorMessage = "O tamanho máximo da descrição do servidor é 512 caracteres")]
        public string Description { get; set; }

        public virtual ICollection<ServerUserGroupPermissions> UserGroupPermissions { get; set; }
    }
}
