/*
 * Runs a SQL script activity. After substituting environment variables into the script, it takes a
 * connection either from the context through the resource manager or from the activity's
 * credential. It then either hands that connection to the environment variable querier or runs the
 * script as a non-query and reacts to the affected-row count. Known database, credential and
 * query-result exceptions become failure messages on the status, and other exceptions propagate.
 * The finally block calls SetCompleted on every exit from the try, including after any SetFailed.
 */
using AlraLio.Domain.Activities.Rdb.Contracts;
using AlraLio.Domain.Activities.Rdb.Entities;
using AlraLio.Domain.Activities.Rdb.Exceptions;
using AlraLio.Domain.Activities.Rdb.Services;
using AlraLio.Domain.Credentials.DatabaseCredentials.Exceptions;
using AlraLio.Domain.Environments.Exceptions;
using AlraLio.Engine.Activities;
using AlraLio.Engine.Rdb;
using Oracle.ManagedDataAccess.Client;
using System;
using System.Data.SqlClient;

namespace AlraLio.Domain.Activities.Rdb.Engine
{
    public class RdbScriptActivityEngine : IActivityEngine<RdbScriptActivity>
    {
        private readonly IRdbScriptEnvironmentVariableQuerier _environmentVariableQuerier;
        private readonly ISqlServerExceptionHandling _sqlServerExceptionHandling;
        private readonly IOracleExceptionHandling _oracleExceptionHandling;
        private readonly IRdbDatabaseCredentialResourceManager _rdbResourceManager;

        public RdbScriptActivityEngine(
            IRdbScriptEnvironmentVariableQuerier environmentVariableQuerier, 
            ISqlServerExceptionHandling sqlServerExceptionHandling, 
            IOracleExceptionHandling oracleExceptionHandling, 
            IRdbDatabaseCredentialResourceManager rdbResourceManager)
        {
            _environmentVariableQuerier = environmentVariableQuerier ?? throw new ArgumentNullException(nameof(environmentVariableQuerier));
            _sqlServerExceptionHandling = sqlServerExceptionHandling ?? throw new ArgumentNullException(nameof(sqlServerExceptionHandling));
            _oracleExceptionHandling = oracleExceptionHandling ?? throw new ArgumentNullException(nameof(oracleExceptionHandling));
            _rdbResourceManager = rdbResourceManager ?? throw new ArgumentNullException(nameof(rdbResourceManager));
        }                

        public void Execute(IActivityContext<RdbScriptActivity> context)
        {
            // Cancellation is checked only here, outside the try, so a cancelled run throws
            // without ever reaching SetCompleted.
            context.CancellationToken.ThrowIfCancellationRequested();

            // Substitution overwrites Script on the activity before either branch reads it.
            SetEnvironmentVariables(context);

            try
            {
                IRdbDatabaseConnectionResource connection;

                if (context.Activity.UseContextConnection)
                {
                    context.Status.AddStage(0, $"Identificando se será utilizado conexão do contexto ou padrão do ambiente");

                    // The choice between the context connection and the environment default is
                    // made inside the resource manager. If neither exists, its
                    // EnvironmentHasNoDatabaseCredentialRelatedException is turned into a failure
                    // message below.
                    connection = _rdbResourceManager.GetDatabaseConnectionFromContext(context);
                } else
                {
                    context.Status.AddStage(0, $"Utilizando conexão da credencial: { context.Activity.DatabaseCredential.DisplayName }");
                    connection = _rdbResourceManager.GetDatabaseConnectionResourceFromDatabaseCredential(context.Activity.DatabaseCredential);
                }                

                if (context.Activity.UseEnvironmentVariable)
                {
                    // In this mode the affected-row handling below is skipped, and the value 1 is
                    // passed unchanged to the querier.
                    _environmentVariableQuerier.Query(context, connection, 1);
                }
                else
                {
                    var affectedRows = connection.ExecuteNonQuery(context.Activity.Script);

                    HandleAffectedRowsBehaviors(context, affectedRows);
                }
            }
            catch (SqlException e)
            {
                var message = _sqlServerExceptionHandling.GetErrorMessage(e);
                context.Status.SetFailed(message);
            }
            catch (OracleException e)
            {
                var message = _oracleExceptionHandling.GetErrorMessage(e);
                context.Status.SetFailed(message);
            }
            catch (EnvironmentHasNoDatabaseCredentialRelatedException _)
            {
                context.Status.SetFailed("Não foi encontrado nenhuma conexão de base no contexto e o ambiente não tem nenhuma credencial de banco de dados padrão vinculada");
            }
            catch (InvalidDatabaseCredentialNameException _)
            {
                context.Status.SetFailed("Não foi possível conectar com a base de dados para executar essa atividade, a credencial de banco de dados não possui um nome de base definido. É necessário alterar a credencial informando um nome da base ou pluggable.");
            }
            catch (Exception e) when (e is NoQueryResultsException || e is MultipleQueryResultsException)
            {
                context.Status.SetFailed(e.Message);
            }
            finally
            {
                // This runs even after a catch or HandleAffectedRowsBehaviors has called
                // SetFailed, so the status receives both calls in that order.
                context.Status.SetCompleted();
            }
        }

        private static void SetEnvironmentVariables(IActivityContext<RdbScriptActivity> context)
        {
            context.Activity.Script = context.SetEnviromentVariables(context.Activity.Script);
        }

        private static void HandleAffectedRowsBehaviors(IActivityContext<RdbScriptActivity> context, int affectedRows)
        {
            // Only counts of zero or less react. For example, 3 rows does nothing, while 0 builds
            // the message "Operação afetou 0 linhas" and applies the configured behavior.
            if (affectedRows <= 0)
            {
                var message = $"Operação afetou {affectedRows} linhas";

                // Alert and Log add to the status at stage 1, and Error fails the status.
                // TestError and TestSuccess record a test result with null extra data. Any other
                // value is ignored.
                switch (context.Activity.OnZeroOrLessAffectedRowsBehavior)
                {
                    case Domain.Activities.ValueObjects.ActivityConditionalBehavior.Alert:
                        context.Status.AddAlert(1, message);
                        break;
                    case Domain.Activities.ValueObjects.ActivityConditionalBehavior.Error:
                        context.Status.SetFailed(message);
                        break;
                    case Domain.Activities.ValueObjects.ActivityConditionalBehavior.TestError:
                        context.Tests.AddError(message, null);
                        break;
                    case Domain.Activities.ValueObjects.ActivityConditionalBehavior.TestSuccess:
                        context.Tests.AddSuccess(message, null);
                        break;
                    case Domain.Activities.ValueObjects.ActivityConditionalBehavior.Log:
                        context.Status.AddStage(1, message);
                        break;
                    default:
                        break;
                }
            }
        }
    }
}
