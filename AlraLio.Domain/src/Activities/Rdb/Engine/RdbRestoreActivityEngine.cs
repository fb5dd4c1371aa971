/*
 * Restores a database for an activity. It substitutes environment variables into the backup path
 * and the source PDB name, logs the credential and the provider-specific source, and picks either
 * the credential's fixed database name or a generated one. It then asks the RDB manager to
 * restore, using the credential's server connection string. On success it adds the returned
 * database info and a connection resource for the new database to the context and logs the name,
 * size and files at stage 1. SQL Server and Oracle exceptions become failure messages, and other
 * exceptions propagate.
 */
using AlraLio.Domain.Activities.Rdb.Contracts;
using AlraLio.Domain.Activities.Rdb.Entities;
using AlraLio.Domain.Credentials.DatabaseCredentials.Contracts;
using AlraLio.Domain.Activities.Rdb.Services;
using AlraLio.Engine.Activities;
using AlraLio.Engine.Rdb;
using Oracle.ManagedDataAccess.Client;
using System;
using System.Data.SqlClient;
using System.Linq;

namespace AlraLio.Domain.Activities.Rdb.Engine
{
    public class RdbRestoreActivityEngine : IActivityEngine<RdbRestoreActivity>
    {
        private readonly IRdbManager _manager;
        private readonly ISqlServerExceptionHandling _sqlServerExceptionHandling;
        private readonly IOracleExceptionHandling _oracleExceptionHandling;
        private readonly IDatabaseCredentialConnectionManager _databaseCredentialConnectionManager;
        private readonly IRdbDatabaseCredentialResourceManager _rdbResourceManager;

        public RdbRestoreActivityEngine(
            IRdbManager manager, 
            ISqlServerExceptionHandling sqlServerExceptionHandling,
            IOracleExceptionHandling oracleExceptionHandling,
            IDatabaseCredentialConnectionManager databaseCredentialConnectionManager,
            IRdbDatabaseCredentialResourceManager rdbResourceManager)
        {
            // Every dependency is required, so a null fails at construction rather than on the
            // first run.
            _manager = manager ?? throw new ArgumentNullException(nameof(manager));
            _sqlServerExceptionHandling = sqlServerExceptionHandling ?? throw new ArgumentNullException(nameof(sqlServerExceptionHandling));
            _oracleExceptionHandling = oracleExceptionHandling ?? throw new ArgumentNullException(nameof(oracleExceptionHandling));
            _databaseCredentialConnectionManager = databaseCredentialConnectionManager ?? throw new ArgumentNullException(nameof(databaseCredentialConnectionManager));
            _rdbResourceManager = rdbResourceManager ?? throw new ArgumentNullException(nameof(rdbResourceManager));
        }

        public void Execute(IActivityContext<RdbRestoreActivity> context)
        {
            // The token is checked once at entry; after this, only the restore call receives it.
            context.CancellationToken.ThrowIfCancellationRequested();

            // This has to run before the stage messages and the input building so that both see
            // the substituted values; it overwrites the activity's own fields.
            SetEnvironmentVariables(context);

            context.Status.AddStage(0, $"Usando credencial de banco: {context.Activity.DatabaseCredential.DisplayName}");

            // Only the field that matters for the provider is logged; any other provider adds no
            // source line.
            if (context.Activity.DatabaseCredential.Provider == RdbProvider.SqlServer)
            {
                context.Status.AddStage(0, $"Arquivo de backup: {context.Activity.BackupFilePath}");
            }
            else if (context.Activity.DatabaseCredential.Provider == RdbProvider.Oracle)
            {
                context.Status.AddStage(0, $"Base Modelo: {context.Activity.SourcePdbName}");
            }

            try
            {
                var databaseName = GetDatabaseName(context.Activity);
                var restoreInput = GetRestoreInput(context, databaseName);

                var dbInfo = _manager.Restore(restoreInput, context.CancellationToken);

                context.Resources.Add(dbInfo);
                // This receives the requested databaseName rather than dbInfo.Name, so the
                // connection resource matches the name passed to the restore.
                _rdbResourceManager.AddDatabaseConnectionResourceFromDatabaseCredential(context, context.Activity.DatabaseCredential, databaseName);

                context.Status.AddStage(1, $"Base restaurada com nome: {dbInfo.Name}");
                context.Status.AddStage(1, $"Tamanho da base restaurada: {dbInfo.Size}");
                // ToList materialises Files so that List.ForEach can log one stage entry per file.
                dbInfo.Files.ToList().ForEach(file => context.Status.AddStage(1, $"Arquivo restaurado: {file}"));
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
        }

        private static void SetEnvironmentVariables(IActivityContext<RdbRestoreActivity> context)
        {
            context.Activity.BackupFilePath = context.SetEnviromentVariables(context.Activity.BackupFilePath);
            context.Activity.SourcePdbName = context.SetEnviromentVariables(context.Activity.SourcePdbName);
        }

        private IRdbRestoreInput GetRestoreInput(IActivityContext<RdbRestoreActivity> context, string databaseName)
        {
            var connString = _databaseCredentialConnectionManager.GetServerConnectionString(context.Activity.DatabaseCredential);
            var provider = context.Activity.DatabaseCredential.Provider;

            var input = new RdbRestoreInput
            {
                Provider = provider,
                ConnectionString = connString,
                BackupFilePath = context.Activity.BackupFilePath,
                SourcePdbName = context.Activity.SourcePdbName,
                DatabaseName = databaseName,
            };

            return input;
        }

        private string GetDatabaseName(RdbRestoreActivity activity)
        {
            // A fixed name comes from the credential and is the same on every run; otherwise each
            // run gets a freshly generated name.
            return activity.UseFixedDatabaseName ? _databaseCredentialConnectionManager.GetDatabaseName(activity.DatabaseCredential) : GetRandomDatabaseName();
        }

        private static string GetRandomDatabaseName()
        {
            // The name is TF_, then the four-digit year, then the day of year without padding,
            // then _ and a non-negative Random value. For example, day 7 with Random giving 123
            // yields TF_, the year, 7, _123. Each call creates a new Random.
            return string.Join(string.Empty,
                "TF",
                "_",
                DateTime.Now.Year.ToString(),
                DateTime.Now.DayOfYear.ToString(),
                "_",
                new Random().Next().ToString());
        }
    }
}
