using System.ServiceModel;
using AlraLio.Common.Contracts;

namespace AlraLio.Business.Contracts
{
    /// <summary>
    /// Essa interface deverá ser implementada pelo cliente para poder receber eventos dos serviços de simulação de teste.
    /// </summary>
    [ServiceContract()]
    public interface IMachineServerManagerServiceCallback
    {
        /// <summary>
        /// Reportar um determinado evento no servidor para o cliente. 
        /// NOTA: Os eventos são disparados independente de uma atividade ser iniciada pelo mesmo cliente que está "ouvindo" os "callbacks".
        /// </summary>
        /// <param name="something">O que aconteceu no servidor.</param>
        /// <param name="activityId">Id da atividade que o servidor retornou.</param>
        [OperationContract(IsOneWay = true)]
        void ActivityReport(string something, int activityId);

        /// <summary>
        /// Retorna ao cliente o percentual de uma atividade que o mesmo iniciou no servidor. NOTA: Este callback só deverá ser usado pelo server para retornar o P% pro cliente que ele mesmo iniciou a atividade que ele está "ouvindo".
        /// </summary>
        /// <param name="percentage">Valor percentual da determinada atividade.</param>
        /// <param name="activityId">Id da atividade do servidor.</param>
        [OperationContract(IsOneWay = true)]
        void ActivityPercentageCompleted(float percentage, int activityId);

        /// <summary>
        /// Informa ao cliente que uma atividade que ele mesmo iniciou no servidor "ouvinte/callback" foi encerrada com sucesso.
        /// </summary>
        /// <param name="testExecutionInfo">Holds na execução dos testes informações do resultado gerado no servidor de execução dos testes.</param>
        [OperationContract(IsOneWay=true)]
        void ActivityFinished(TestExecutionInfoData testExecutionInfo);
    }
}
