/*
 * Abstract base for the Oracle and SQL Server connection details, holding the server that both
 * share and a back reference to the owning DatabaseCredential. Its validation attributes require
 * Server to be non-empty and at most 255 characters long.
 */
using System.ComponentModel.DataAnnotations;
using AlraLio.Core.Domain.Entities;
using AlraLio.Domain.Credentials.DatabaseCredentials.Entities;

namespace AlraLio.Domain.Credentials.DatabaseCredentials.Entities
{
    public abstract class DatabaseProviderCredential : Entity
    {
        public const int SERVER_MAX_LENGTH = 255;

        public string Discriminator { get; set; }

        [Required(AllowEmptyStrings = false,
            ErrorMessage = "O campo servidor é obrigatório.")]
        [MaxLength(SERVER_MAX_LENGTH,
            ErrorMessage = "O tamanho do campo servidor deve ter no máximo 255 caracteres")]
        public string Server { get; set; }

        public long DatabaseCredentialId { get; set; }
        public DatabaseCredential DatabaseCredential { get; set; }
    }
}
