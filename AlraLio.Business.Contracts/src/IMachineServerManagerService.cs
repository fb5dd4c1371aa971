using System.ServiceModel;
using AlraLio.Common.Contracts;
using AlraLio.Common.Contracts.Dtos;
using AlraLio.Core.Contracts;

namespace AlraLio.Business.Contracts
{
    /// <summary>
    /// Interface para gerenciar a máquina de teste.
    /// </summary>
    [ServiceContract(CallbackContract = typeof(IMachineServerManagerServiceCallback))]
    public interface IMachineServerManagerService : IServiceContract
    {
        #region OPERAÇÕES
        /// <summary>
        /// Adicionar uma nova atividade (execução de um determinado teste) para ser testada.
        /// </summary>
        /// <param name="activityManager"></param>
        [OperationContract]
        void AddActivity(ActivityManagerData activityManager);

        /// <summary>
        /// Obter os status das atividades atuais para uma determinada execução de teste.
        /// </summary>
        [OperationContract]
        TestServerStatusData[] GetServerActivitiesStatus();

        /// <summary>
        /// Parar uma determinada atividade no server.
        /// </summary>
        /// <param name="activityId">ID da atividade a ser cancelada.</param>
        [OperationContract]
        bool StopActivity(string activityId);

        /// <summary>
        /// Muda o status de uma determinada atividade no servidor.
        /// </summary>
        /// <param name="activityId">ID da atividade a ser alterada.</param>
        /// <param name="actitivyStatus">Novo status da atividade.</param>
        /// <returns></returns>
        [OperationContract]
        bool ChangeActivityStatus(string activityId, ActivityStatusEnum actitivyStatus);

        /// <summary>
        /// Faz a compilação de uma determinado struct de Input.
        /// </summary>
        /// <param name="data">Dados requeridos para poder compilar o Struct.</param>
        /// <returns></returns>
        [OperationContract]
        CSharpCodeCompilationAttemptResponseDto CSharpCodeCompillationAttempt(CSharpCodeCompilationAttemptRequestDto data);
        #endregion

    }
}
