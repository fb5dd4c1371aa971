using System.Threading;

namespace AlraLio.Business.Contracts.CodeCoverage
{
    /// <summary>
    /// Atualiza recurso de código de cobertura gerado na etapa de simulação de AlraLio nos servidores de Testes.
    /// </summary>  
    public interface ICodeCoverageUpdate
    {
        /// <summary>
        /// Copia o arquivo de cobertura de código para o servidor padrão.
        /// </summary>
        /// <param name="codeCoverageFileName">Nome do arquivo a ser salvo.</param>
        /// <param name="token">Token para abortar o envio de valor de cobertura de código cancelado.</param>
        void CopyCoverageFileToDefaultServer(string codeCoverageFileName, CancellationToken token);

        /// <summary>
        /// Aguarda um processo finalizar por um tempo determinado
        /// </summary>
        /// <param name="pId">Parâmetro identificador do processo</param>
        /// <param name="token">Token para abortar a espera do processo.</param>
        void WaitProcessToFinish(int pId, CancellationToken token);

        /// <summary>
        /// Tenta remover um arquivo.
        /// </summary>
        /// <param name="file">Nome do arquivo contendo path: C://Temp//Test.txt</param>
        void TryDeleteFile(string file);
    }
}
