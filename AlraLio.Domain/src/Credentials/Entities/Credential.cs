/*
 * Base credential entity that specific credential types such as GitRepositoryCredential derive
 * from. It carries a validated display name, a Discriminator string, soft deletion through
 * DeletedAt, and the user-group permission rows that point back to it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using AlraLio.Core.Domain.Contracts;
using AlraLio.Core.Domain.Entities;
using AlraLio.Domain.Identity.Contracts;

namespace AlraLio.Domain.Credentials.Entities
{
    public class Credential : Entity, ISoftDelete, IHasUserGroupPermissions<CredentialUserGroupPermissions>
    {
        public const int DISPLAY_NAME_MAX_LENGTH = 64;

        /// <summary>
        /// Required with AllowEmptyStrings false rejects null, empty and whitespace-only names; a
        /// name longer than 64 characters fails MaxLength.
        /// </summary>
        [Required(AllowEmptyStrings = false, ErrorMessage = "O campo nome da credencial é obrigatório.")]
        [MaxLength(DISPLAY_NAME_MAX_LENGTH, ErrorMessage = "O tamanho máximo do campo nome da credencial é 64 caracteres")]
        public string DisplayName { get; set; }

        public string Discriminator { get; set; }

        public DateTime? DeletedAt { get; set; }

        public virtual ICollection<CredentialUserGroupPermissions> UserGroupPermissions { get; set; }
    }
}
