/*
 * Maps a SqlException's Number to a Portuguese message with a switch expression. Connection
 * failures share one text, and unmatched codes fall back to the exception's own message and inner
 * message.
 */
using System.Data.SqlClient;
using AlraLio.Domain.Activities.Rdb.Contracts;

namespace AlraLio.Providers.Rdb.Exceptions
{
    public class SqlServerExceptionHandling : ISqlServerExceptionHandling
    {
        /// <summary>
        /// Implemented explicitly, so this method is reachable only through an
        /// ISqlServerExceptionHandling reference, not on the concrete class.
        /// </summary>
        string ISqlServerExceptionHandling.GetErrorMessage(SqlException sqlException) =>
            sqlException.Number switch
            {
                18456 => "O login falhou para o usuário informado",
                -2 => "A conexão com o servidor expirou. Verifique se o servidor está acessível e tente novamente.",
                2 or 53 or 11001 or 10060 or 10061 or 233 or 17197 or 17809 or 17188 or 17198 or 26
                    => "Uma conexão não pode ser feita com o servidor. Verifique se o nome da instância está correto e se o SQL Server está configurado para aceitar conexões remotas.",
                4060 => "Não foi possível abrir o banco de dados informado. Verifique se o nome do banco de dados e a instância estão corretos e se o usuário possui permissão de acesso.",
                3257 => "Espaço insuficiente em disco para criação do banco de dados.",
                _ => $"Erro na operação SQL: {sqlException.Message}\nInnerException: {sqlException.InnerException?.Message}"
            };
    }
}
