/*
 * Oracle connection details: a service name, an optional pluggable database name, and separate
 * sysdba and pluggable-user logins, each constrained by data-annotation attributes.
 */
using System.ComponentModel.DataAnnotations;

namespace AlraLio.Domain.Credentials.DatabaseCredentials.Entities
{
    public sealed class OracleProviderCredential
        : DatabaseProviderCredential
    {
        /// <summary>
        /// The limits are repeated as literal numbers inside the ErrorMessage texts, so changing a
        /// constant also needs the matching message edited to keep the reported limit accurate.
        /// </summary>
        public const int SERVICE_NAME_MAX_LENGTH = 64;
        public const int PLUGGLABLE_NAME_MAX_LENGTH = 32;
        /// <summary>
        /// USERNAME_MAX_LENGTH caps both SysdbaUsername and PluggableUsername, and
        /// PASSWORD_MAX_LENGTH caps both passwords, so changing either constant moves two limits at
        /// once.
        /// </summary>
        public const int USERNAME_MAX_LENGTH = 80;
        public const int PASSWORD_MAX_LENGTH = 30;

        /// <summary>
        /// AllowEmptyStrings = false makes RequiredAttribute reject empty and whitespace-only
        /// strings as well as null.
        /// </summary>
        [Required(AllowEmptyStrings = false,
            ErrorMessage = "O campo nome do serviço é obrigatório.")]
        [MaxLength(SERVICE_NAME_MAX_LENGTH,
            ErrorMessage = "O tamanho máximo do campo nome do serviço é 64 caracteres")]
        public string ServiceName { get; set; }

        /// <summary>
        /// This field has no Required attribute, so null or empty passes validation, but it is
        /// still capped at 32 characters.
        /// </summary>
        [MaxLength(PLUGGLABLE_NAME_MAX_LENGTH,
            ErrorMessage = "O tamanho máximo do campo nome do pluggable é 32 caracteres")]
        public string PluggableName { get; set; }

        [Required(AllowEmptyStrings = false,
            ErrorMessage = "O campo nome de usuário sysdba é obrigatório.")]
        [MaxLength(USERNAME_MAX_LENGTH,
            ErrorMessage = "O tamanho máximo do campo nome de usuário sysdba é 80 caracteres")]
        public string SysdbaUsername { get; set; }

        [Required(AllowEmptyStrings = false,
            ErrorMessage = "O campo senha do usuário sysdba é obrigatório.")]
        [MaxLength(PASSWORD_MAX_LENGTH,
            ErrorMessage = "O tamanho máximo do campo senha sysdba é 30 caracteres")]
        public string SysdbaPassword { get; set; }

        [Required(AllowEmptyStrings = false,
            ErrorMessage = "O campo usuário de conexão do pluggable é obrigatório.")]
        [MaxLength(USERNAME_MAX_LENGTH,
            ErrorMessage = "O tamanho máximo do campo nome de usuário de conexão pluggable é 80 caracteres")]
        public string PluggableUsername { get; set; }

        [Required(AllowEmptyStrings = false,
            ErrorMessage = "O campo senha de conexão do pluggable é obrigatório.")]
        [MaxLength(PASSWORD_MAX_LENGTH,
            ErrorMessage = "O tamanho máximo do campo senha de conexão do pluggable é 30 caracteres")]
        public string PluggableUserPassword { get; set; }     
    }
}
