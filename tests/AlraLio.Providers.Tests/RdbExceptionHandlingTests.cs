/*
 * Checks that the SQL Server and Oracle error handlers registered by AddRdbServices turn a
 * provider error number into the expected user-facing message. Two helpers build real SqlException
 * and OracleException instances with a chosen number, using non-public constructors and methods
 * reached by reflection. For each row, the theory builds a fresh service provider and resolves the
 * matching handler from it. Numbers without a specific message fall back to a generic per-provider
 * prefix.
 */
using System;
using System.Data.SqlClient;
using System.Reflection;
using Microsoft.Extensions.DependencyInjection;
using Oracle.ManagedDataAccess.Client;
using AlraLio.Domain.Activities.Rdb.Contracts;
using AlraLio.Providers.Rdb;
using Xunit;

namespace AlraLio.Providers.Tests
{
    public class RdbExceptionHandlingTests
    {
        /// <summary>
        /// Both helpers need constructors and methods that are not public, some on instances and
        /// one static, so every lookup uses this one mask.
        /// </summary>
        private const BindingFlags Internal = BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        /// <summary>
        /// Builds a SqlException holding one SqlError with the given number. An empty collection is
        /// created and the error is added through its internal Add. The static CreateException
        /// factory then wraps the collection. The other arguments are fixed filler.
        /// </summary>
        private static SqlException SqlServerError(int number)
        {
            var errors = (SqlErrorCollection)Activator.CreateInstance(typeof(SqlErrorCollection), true);
            var error = typeof(SqlError).GetConstructor(Internal, new[] { typeof(int), typeof(byte), typeof(byte), typeof(string), typeof(string), typeof(string), typeof(int), typeof(Exception) })
                .Invoke(new object[] { number, (byte)0, (byte)14, "srv", "provider text", "", 0, null });
            typeof(SqlErrorCollection).GetMethod("Add", Internal).Invoke(errors, new[] { error });
            return (SqlException)typeof(SqlException).GetMethod("CreateException", Internal, new[] { typeof(SqlErrorCollection), typeof(string) })
                .Invoke(null, new object[] { errors, "16.0" });
        }

        private static OracleException OracleError(int number) =>
            (OracleException)typeof(OracleException).GetConstructor(Internal, new[] { typeof(int), typeof(string), typeof(string), typeof(string), typeof(int) })
                .Invoke(new object[] { number, "src", "", "provider text", 0 });

        [Theory]
        [InlineData("sql", 18456, "O login falhou")]
        [InlineData("sql", -2, "A conexão com o servidor expirou")]
        [InlineData("sql", 53, "Uma conexão não pode ser feita")]
        [InlineData("sql", 4060, "Não foi possível abrir o banco")]
        [InlineData("sql", 3257, "Espaço insuficiente")]
        [InlineData("sql", 547, "Erro na operação SQL: provider text")]
        [InlineData("oracle", 1017, "Usuário ou senha inválidos")]
        [InlineData("oracle", 12170, "A conexão com o servidor Oracle expirou")]
        [InlineData("oracle", 12541, "Não foi possível conectar")]
        [InlineData("oracle", 28000, "Erro de integridade ou permissão")]
        [InlineData("oracle", 1295, "Espaço insuficiente")]
        [InlineData("oracle", 65016, "O parâmetro DB_CREATE_FILE_DEST")]
        [InlineData("oracle", 942, "Erro na operação Oracle: ")]
        public void ErrorNumber_MapsToItsMessage(string provider, int number, string expected)
        {
            // A new provider per row keeps the cases independent. GetRequiredService throws if
            // either handler interface is no longer registered.
            var services = new ServiceCollection().AddRdbServices().BuildServiceProvider();

            var message = provider == "sql"
                ? services.GetRequiredService<ISqlServerExceptionHandling>().GetErrorMessage(SqlServerError(number))
                : services.GetRequiredService<IOracleExceptionHandling>().GetErrorMessage(OracleError(number));

            // StartsWith rather than Equal lets the handlers append detail after the fixed text.
            // For example, the SQL fallback row expects its prefix followed by the error's message
            // text.
            Assert.StartsWith(expected, message);
        }
    }
}
