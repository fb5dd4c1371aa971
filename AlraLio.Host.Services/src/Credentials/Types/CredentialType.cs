using AlraLio.Core.Domain.Repositories;
using AlraLio.Domain.Credentials.Entities;

namespace AlraLio.Host.Services.Credentials.Types
{
    /// <summary>
    /// ObjectGraphType para credenciais genéricas
    /// </summary>
    public class CredentialType : CredentialType<Credential>
    {
        /// <summary>
        /// Construtor
        /// </summary>
        /// <param name="repository">Repositório de credenciais</param>
        public CredentialType(IRepository<Credential> repository) : base(repository) { }
    }
}
