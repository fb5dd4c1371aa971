/*
 * Runs a script activity's Script as a query and stores its single value as a custom environment
 * key named by EnvironmentVariableName, adding a stage before and after. The result must be
 * exactly one row and one column; otherwise a domain exception is thrown and nothing is written to
 * the environment.
 */
using System;
using System.Data;
using AlraLio.Domain.Activities.Rdb.Entities;
using AlraLio.Domain.Activities.Rdb.Exceptions;
using AlraLio.Engine.Activities;
using AlraLio.Engine.Rdb;

namespace AlraLio.Domain.Activities.Rdb.Services
{
    public class RdbScriptEnvironmentVariableQuerier : IRdbScriptEnvironmentVariableQuerier
    {
        public void Query(IActivityContext<RdbScriptActivity> context, IRdbConnectionResource connection, Int32 stage)
        {
            context.Status.AddStage(stage, $"Fazendo consulta para atualizar a variável de ambiente '{context.Activity.EnvironmentVariableName}'.");
            var queryResult = connection.ExecuteQuery(context.Activity.Script);

            // The empty check runs first, so a result with no rows and several columns raises
            // NoQueryResultsException, not MultipleQueryResultsException.
            ThrowIfNoQueryResult(queryResult);
            ThrowIfMultipleQueryResults(queryResult);

            var environmentVariableValue = GetFirstFieldFromQueryResult(queryResult);

            AddOrUpdateEnvironmentKey(context, environmentVariableValue);

            // stage is a value parameter, so given 3 the stages used are 3 and 4, while the
            // caller's own variable stays 3.
            context.Status.AddStage(++stage, $"Variável de ambiente '{context.Activity.EnvironmentVariableName}' atualizada com o valor '{environmentVariableValue}'.");
        }

        private static void AddOrUpdateEnvironmentKey(IActivityContext<RdbScriptActivity> context, String environmentVariableValue)
        {
            // Removing an existing key before Add turns the call into an overwrite of any earlier
            // value.
            if (EnvironmentKeyAlreadyExists(context))
            {
                context.Environment.Custom.Remove(context.Activity.EnvironmentVariableName);
            }

            context.Environment.Custom.Add(
                context.Activity.EnvironmentVariableName,
                environmentVariableValue);
        }

        private static bool EnvironmentKeyAlreadyExists(IActivityContext<RdbScriptActivity> context)
        {
            return context.Environment.Custom.ContainsKey(context.Activity.EnvironmentVariableName);
        }

        private void ThrowIfNoQueryResult(DataTable queryResult)
        {
            if (queryResult.Rows.Count == 0)
            {
                throw new NoQueryResultsException("Não foi possível preencher a variável de ambiente. A consulta não retornou nenhum resultado.");
            }
        }

        private void ThrowIfMultipleQueryResults(DataTable queryResult)
        {
            if (queryResult.Rows.Count > 1 || queryResult.Columns.Count > 1)
            {
                throw new MultipleQueryResultsException("A consulta retorna mais de uma coluna ou linha. Deve ser retornado apenas um campo");
            }
        }

        private static string GetFirstFieldFromQueryResult(DataTable queryResult)
        {
            // A database NULL becomes an empty string, because DBNull.ToString returns
            // String.Empty.
            return queryResult.Rows[0][0].ToString();
        }
    }
}
