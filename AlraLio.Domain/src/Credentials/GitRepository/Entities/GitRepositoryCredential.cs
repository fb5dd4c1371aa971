/*
 * Git repository credential that adds the repository URL, an optional branch and a personal access
 * token to the base Credential; the length constants feed the MaxLength attributes, and the error
 * texts repeat the same numbers.
 */
using System.ComponentModel.DataAnnotations;
using AlraLio.Domain.Credentials.Entities;

namespace AlraLio.Domain.Credentials.GitRepository.Entities
{
    public class GitRepositoryCredential : Credential
    {
        public const int REPOSITORY_URL_MAX_LENGTH = 512;
        public const int BRANCH_MAX_LENGTH = 128;
        public const int PERSONAL_ACCESS_TOKEN_MAX_LENGTH = 256;

        [Required(AllowEmptyStrings = false, ErrorMessage = "O campo URL do repositório é obrigatório.")]
        [MaxLength(REPOSITORY_URL_MAX_LENGTH, ErrorMessage = "O tamanho máximo do campo URL do repositório é 512 caracteres")]
        public string RepositoryUrl { get; set; }

        /// <summary>
        /// Branch has no Required attribute, so null or empty is valid; the connection tester then
        /// passes no ref pattern to git.
        /// </summary>
        [MaxLength(BRANCH_MAX_LENGTH, ErrorMessage = "O tamanho máximo do campo branch é 128 caracteres")]
        public string Branch { get; set; }

        [Required(AllowEmptyStrings = false, ErrorMessage = "O campo token de acesso pessoal é obrigatório.")]
        [MaxLength(PERSONAL_ACCESS_TOKEN_MAX_LENGTH, ErrorMessage = "O tamanho máximo do campo token de acesso pessoal é 256 caracteres")]
        public string PersonalAccessToken { get; set; }
    }
}
