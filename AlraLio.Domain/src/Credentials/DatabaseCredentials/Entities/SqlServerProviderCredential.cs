/*
 * SQL Server connection details, made of a database name and a single login, with each field
 * capped at 128 characters.
 */
using System.ComponentModel.DataAnnotations;

namespace AlraLio.Domain.Credentials.DatabaseCredentials.Entities
{
    public sealed class SqlServerProviderCredential
        : DatabaseProviderCredential
    {
        public const int DATABASE_NAME_MAX_LENGTH = 128;
        public const int USERNAME_MAX_LENGTH = 128;
        public const int PASSWORD_MAX_LENGTH = 128;

        /// <summary>
        /// DatabaseName is optional here, yet SqlServerConnectionManager.GetDatabaseName throws
        /// InvalidDatabaseCredentialNameException when it is null or whitespace. A credential
        /// without it can still produce a server connection string, but not a database connection.
        /// </summary>
        [MaxLength(DATABASE_NAME_MAX_LENGTH,
            ErrorMessage = "O tamanho máximo do campo nome da base é 128 caracteres")]
        public string DatabaseName { get; set; }

        [Required(AllowEmptyStrings = false,
            ErrorMessage = "O campo nome de usuário é obrigatório.")]
        [MaxLength(USERNAME_MAX_LENGTH,
            ErrorMessage = "O tamanho máximo do campo nome de usuário é 128 caracteres")]
        public string Username { get; set; }

        [Required(AllowEmptyStrings = false,
            ErrorMessage = "O campo senha é obrigatório.")]
        [MaxLength(PASSWORD_MAX_LENGTH,
            ErrorMessage = "O tamanho máximo do campo senha é 128 caracteres")]
        public string Password { get; set; }
    }
}
