/*
 * Creates an alias file for a database and registers it as a resource of the running activity.
 * Execute picks one of two input sources: the activity's own parameters, or a database connection
 * resource found in the context. In the second case the connection string is parsed into either
 * SQL Server or Oracle alias input. Both paths meet in TryCreateAlias, which points the output at
 * the work directory, calls the alias file manager and adds the result under the "rm-alias" name.
 * Afterwards Execute marks the activity completed, then changes it to failed if this run added no
 * alias resource.
 */
using System;
using System.Data.Common;
using System.Linq;
using AlraLio.Domain.Activities.FixedActivities.Entities;
using AlraLio.Domain.Activities.Rdb.Services;
using AlraLio.Engine.Activities;
using AlraLio.Engine.Exports;
using AlraLio.Engine.Rdb;
using AlraLio.Engine.Rdb.Helpers;
using AlraLio.Engine.Rm;
using AlraLio.Engine.Rm.RMAlias;

namespace AlraLio.Domain.Activities.FixedActivities.Engines
{

    public class CreateRmAliasFixedActivityEngine : IActivityEngine<CreateRmAliasFixedActivity>
    {
        /// <summary>
        /// Name under which every alias created here is added to the context resources.
        /// </summary>
        public const string ALIAS_RESOURCE_NAME = "rm-alias";
        /// <summary>
        /// Provider string written only into input built from SQL Server connections; the Oracle
        /// path does not set DbProvider.
        /// </summary>
        private const string SqlProvider = "SqlClient";
        private readonly IAliasFileManager _manager;
        private readonly IRdbDatabaseCredentialResourceManager _rdbCredentialResourceManager;

        public CreateRmAliasFixedActivityEngine(IAliasFileManager aliasFileManager, IRdbDatabaseCredentialResourceManager rdbDatabaseCredentialResourceManager)
        {
            _manager = aliasFileManager ?? throw new ArgumentNullException(nameof(aliasFileManager));
            _rdbCredentialResourceManager = rdbDatabaseCredentialResourceManager ?? throw new ArgumentNullException(nameof(rdbDatabaseCredentialResourceManager));
        }

        public void Execute(IActivityContext<CreateRmAliasFixedActivity> context)
        {
            // Cancellation is checked here, once, before either creation path starts.
            context.CancellationToken.ThrowIfCancellationRequested();

            if (context.Parameters.HaveLocalParameters())
            {
                CreateFromParameters(context);
            }
            else
            {
                CreateFromResources(context);
            }

            // Completion is set first so the check below can override it. Resources are filtered
            // by this context's Id, so aliases added by other activities don't count. A run where
            // no path added an alias therefore ends as failed.
            context.Status.SetCompleted();

            if (!context.Resources.ResourceOfType<IAliasResource>().Where(x=>x.Context.Id == context.Id).Any())
                context.Status.SetFailed("Nenhum recurso de alias foi criado. verifique os parametros informados ou se foi passado um recurso de banco para a atividade");
        }

        private void CreateFromResources(IActivityContext context)
        {
            var resource = _rdbCredentialResourceManager.GetDatabaseConnectionFromContext(context);
            var input = CreateInputFromConnection(resource);

            if (TryCreateAlias(context, input, out var aliasResource))
                context.Status.AddStage(context.Status.CurrentStep + 1, "Alias " + aliasResource.Name + " criado através de recurso de conexão encontrado");
        }

        private void CreateFromParameters(IActivityContext context)
        {
            // Lazy query listing required names absent from the parameters; it is evaluated again
            // on each Any and Count call below.
            var missingParams = _requiredParams.Where(x => !context.Parameters.Exists(x));

            // A partial set is an error, but when all seven are missing nothing is reported here,
            // and Execute's final check fails the run with its generic message. Example: only
            // Alias and DbName given fails with DbProvider, DbType, DbServer, Username, Password
            // listed.
            if (missingParams.Any() && missingParams.Count() != _requiredParams.Length)
            {
                context.Status.SetFailed("Os seguintes parâmetros não foram informados para a criação do alias: " + string.Join(", ", missingParams));
            }

            if (!missingParams.Any())
            {
                var input = context.Parameters.Get<CreateAliasInput>();
                if (TryCreateAlias(context, input, out var aliasResource))
                    context.Status.AddStage(context.Status.CurrentStep + 1, "Alias " + aliasResource.Name + " criado através dos parâmetros informados");
            }
        }

        private bool TryCreateAlias(IActivityContext context, ICreateAliasInput input, out IAliasResource resource)
        {
            // Overwrites any FilePath already in the input, so the alias file is always placed in
            // the environment's work directory.
            input.FilePath = context.Environment.WorkDirectory;

            try
            {
                resource = _manager.Create(input);

                context.Resources.Add(resource, ALIAS_RESOURCE_NAME);

                return true;
            }
            catch (OperationCanceledException)
            {
                // Cancellation gets its own message; any other exception becomes a failed status
                // carrying its message. Both return false instead of rethrowing, so callers only
                // add a stage on success.
                resource = null;
                context.Status.SetFailed("Execução cancelada pelo usuário");
                return false;
            }
            catch (Exception exception)
            {
                resource = null;
                context.Status.SetFailed("Falha ao criar alias. Erro: " + exception.Message);
                return false;
            }
        }

        private CreateAliasInput CreateInputFromConnection(IRdbConnectionResource connectionResource)
        {
            // Any provider other than SqlServer takes the Oracle path.
            if (connectionResource.Provider == RdbProvider.SqlServer)
            {
                return CreateInputSqlFromConnection(connectionResource);
            }
            else
            {
                return CreateInputOracleFromConnection(connectionResource);
            }
        }

        private static CreateAliasInput CreateInputSqlFromConnection(IRdbConnectionResource connection)
        {
            // Alias and DbName both come from the connection object's Database property, not from
            // the connection string.
            var aliasInput = new CreateAliasInput
            {
                DbName = connection.Connection.Database,
                DbProvider = SqlProvider,
                DbType = connection.Provider.ToString(),
                Alias = connection.Connection.Database,
            };

            // The generic builder matches keys case-insensitively but knows no synonyms, so "Data
            // Source" and "Server" stay separate entries.
            var connectionStringBuilder = new DbConnectionStringBuilder() { ConnectionString = connection.ConnectionString };

            const string dataSourceParameterName = "Data Source";
            if (connectionStringBuilder.TryGetValue(dataSourceParameterName, out var dbServer))
            {
                aliasInput.DbServer = dbServer.ToString();
            }

            // Checked after Data Source, so when both keys exist Server wins: "Data
            // Source=a;Server=b" gives DbServer "b". With neither key, DbServer stays unset.
            const string serverParameterName = "Server";
            if (connectionStringBuilder.TryGetValue(serverParameterName, out var dbServer2))
            {
                aliasInput.DbServer = dbServer2.ToString();
            }

            const string userIdParameterName = "User ID";
            if (connectionStringBuilder.TryGetValue(userIdParameterName, out var dbUser))
            {
                aliasInput.Username = dbUser.ToString();
            }

            const string passwordParameterName = "Password";
            if (connectionStringBuilder.TryGetValue(passwordParameterName, out var dbPassword))
            {
                aliasInput.Password = dbPassword.ToString();
            }

            return aliasInput;
        }

        private CreateAliasInput CreateInputOracleFromConnection(IRdbConnectionResource oracleConnResource)
        {
            var connectionStringBuilder = new Oracle.ManagedDataAccess.Client.OracleConnectionStringBuilder
            {
                ConnectionString = oracleConnResource.ConnectionString
            };

            // Service name and host come from helper methods on the Oracle builder rather than
            // from direct key lookups.
            var service = connectionStringBuilder.GetServiceName();

            // The service name serves as both alias name and database name; DbProvider and DbType
            // are left unset on this path.
            var oracleInput = new CreateOracleAliasInput
            {
                DbName = service,
                Alias = service,
                DbServer = connectionStringBuilder.GetHost()
            };

            const string userIdParameterName = "User ID";
            if (connectionStringBuilder.TryGetValue(userIdParameterName, out object dbUser))
            {
                oracleInput.Username = dbUser.ToString();
            }

            const string passwordParameterName = "Password";
            if (connectionStringBuilder.TryGetValue(passwordParameterName, out object dbPassword))
            {

                oracleInput.Password = dbPassword.ToString();
            }

            return oracleInput;
        }

        /// <summary>
        /// Seven names that must all be present for the parameter path; any partial subset fails
        /// the run with the missing names listed.
        /// </summary>
        private static readonly string[] _requiredParams = new []{ "Alias", "DbProvider", "DbType", "DbName", "DbServer", "Username", "Password"};
    }
}
