using AlraLio.Core.Domain.Entities;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Domain.Activities.Entities;
using AlraLio.Domain.Activities.Services;
using AlraLio.Providers.GraphQL.DataLoaders;

namespace AlraLio.Host.Services.Activities.Generics.Services
{
    /// <summary>
    /// Services shared by an activity type's GraphQL type: storage, metadata reading and header
    /// loading.
    /// </summary>
    public interface IActivityTypeServices<T>
        where T : Entity
    {
        /// <summary>
        /// Retorna o repositório das atividades.
        /// </summary>
        IRepository<T> Repository { get; }

        /// <summary>
        /// Retorna o serviço de leitura dos metadados das atividades.
        /// </summary>
        IActivityMetaReader MetaReader { get; }

        /// <summary>
        /// Retorna o carregador dos cabeçalhos das atividades.
        /// </summary>
        IEntityLoader<ActivityHeader> HeaderLoader { get; }
    }
}
