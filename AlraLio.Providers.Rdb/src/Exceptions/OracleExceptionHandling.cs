/*
 * Turns an OracleException into a Portuguese message for the user by switching on its numeric
 * error code. Codes are grouped so that each group returns one message: login, timeout,
 * connection, integrity or permission, disk space, and a missing file-destination setting. Any
 * other code falls through to a generic text built from the exception's own messages.
 */
using Oracle.ManagedDataAccess.Client;
using AlraLio.Domain.Activities.Rdb.Contracts;

namespace AlraLio.Providers.Rdb.Exceptions
{
    public class OracleExceptionHandling : IOracleExceptionHandling
    {
        public string GetErrorMessage(OracleException oracleException)
        {
            // Only Number decides the branch; the exception's text is used only in the default
            // case.
            switch (oracleException.Number)
            {
                case 1017:
                    return "Usuário ou senha inválidos";
                case 12170:
                    return "A conexão com o servidor Oracle expirou. Verifique se o servidor está acessível e tente novamente.";
                // Stacked case labels share the single return below them, so adding a code to a
                // group needs only one more label.
                case 12560:
                case 12154:
                case 12514:
                case 12571:
                case 12541:
                case 1035:
                case 1034:
                case 1033:
                    return "Não foi possível conectar ao banco de dados Oracle.";
                case 1400:
                case 28000:
                case 28001:
                case 28002:
                case 2292:
                    return "Erro de integridade ou permissão no banco de dados Oracle.";
                case 19504:
                case 19502:
                case 19815:
                case 19809:
                case 1295:
                    return "Espaço insuficiente em disco para a operação.";
                case 65016:
                    return "O parâmetro DB_CREATE_FILE_DEST não está configurado no servidor Oracle. Para operações que envolvem pluggable databases (PDBs), configure o DB_CREATE_FILE_DEST, definindo um caminho adequado para os arquivos. Consulte a documentação do Oracle para mais detalhes. (https://docs.oracle.com/en/database/oracle/oracle-database/19/refrn/DB_CREATE_FILE_DEST.html)";
                default:
                    // InnerException may be null; the null-conditional then interpolates as empty,
                    // giving "InnerException: " with nothing after it rather than throwing.
                    return $"Erro na operação Oracle: {oracleException.Message}\nInnerException: {oracleException.InnerException?.Message}";
            }
        }
    }
}
