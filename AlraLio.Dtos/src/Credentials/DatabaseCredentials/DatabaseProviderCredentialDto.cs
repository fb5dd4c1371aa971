/*
 * Abstract base for provider-specific database credential details, holding their Id and server.
 */
using AlraLio.Dtos.Generics;

namespace AlraLio.Dtos.Credentials.DatabaseCredentials
{
    public abstract class DatabaseProviderCredentialDto : EntityDto
    {
        public string Server { get; set; }
    }
}
