using System;
using System.Globalization;

namespace AlraLio.Domain.Credentials.GitRepository.Services
{
    /// <summary>
    /// Builds an HTTPS URL with the personal access token in the user-info part, so git
    /// authenticates without a prompt.
    /// </summary>
    public class GitUrlTokenInjector : IGitUrlTokenInjector
    {
        public string InjectToken(string repositoryUrl, string personalAccessToken)
        {
            // With no token, the URL is returned unchecked. Validation and the HTTPS rule apply
            // only when a token is injected.
            if (string.IsNullOrWhiteSpace(personalAccessToken))
                return repositoryUrl;

            // Extrai o esquema, host e caminho da URL original de forma segura
            // Exemplo: https://dev.azure.com/organization/_git/Repo
            //   ->  scheme=https, hostAndPath=dev.azure.com/organization/_git/Repo
            if (!Uri.TryCreate(repositoryUrl, UriKind.Absolute, out var uri))
                throw new InvalidOperationException("A URL do repositório Git é inválida.");

            if (!string.Equals(uri.Scheme, Uri.UriSchemeHttps, StringComparison.OrdinalIgnoreCase))
                throw new InvalidOperationException("A URL do repositório Git deve utilizar HTTPS.");

            // Injeta o token como username na URL
            // Resultado: https://{token}@dev.azure.com/organization/_git/Repo
            var tokenEncoded = Uri.EscapeDataString(personalAccessToken);

            // Monta a URL preservando o caminho original
            var pathAndQuery = repositoryUrl.Substring(repositoryUrl.IndexOf("://", StringComparison.Ordinal) + 3);
            if (!string.IsNullOrEmpty(uri.UserInfo))
                pathAndQuery = pathAndQuery.Substring(pathAndQuery.IndexOf('@') + 1);

            // The text after "://" is kept as typed instead of being rebuilt from the Uri, so the
            // path and query keep their original form.
            return string.Format(CultureInfo.InvariantCulture, "{0}://{1}@{2}", uri.Scheme, tokenEncoded, pathAndQuery);
        }
    }
}
