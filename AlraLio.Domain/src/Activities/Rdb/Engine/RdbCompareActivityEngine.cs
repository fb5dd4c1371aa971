/*
 * Runs a relational compare activity. It fills environment variables into the activity's query and
 * refuses to run without a usable recorded mock. It then picks a database connection, either from
 * the activity context or from the activity's own credential, through the credential resource
 * manager. The query, connection, mock and ignored fields go to the comparer, whose result is
 * stored in the context resources and recorded as a test that passes only when the result reports
 * equality. SQL Server, Oracle and two credential lookup exceptions become a failed status with a
 * message; any other exception reaches the caller.
 */
using System;
using System.Data.SqlClient;
using Oracle.ManagedDataAccess.Client;
using AlraLio.Domain.Activities.Rdb.Contracts;
using AlraLio.Domain.Activities.Rdb.Entities;
using AlraLio.Domain.Activities.Rdb.Services;
using AlraLio.Domain.Environments.Exceptions;
using AlraLio.Domain.Credentials.DatabaseCredentials.Exceptions;
using AlraLio.Engine.Activities;
using AlraLio.Engine.Activities.ActivityTests;
using AlraLio.Engine.Rdb;

namespace AlraLio.Domain.Activities.Rdb.Engine
{
    public class RdbCompareActivityEngine : IActivityEngine<RdbCompareActivity>
    {
        public const String LEFT_TABLE_ALIAS_DEFAULT_NAME = "esquerda";
        public const String RIGHT_TABLE_ALIAS_DEFAULT_NAME = "direita";
        /// <summary>
        /// Placeholder mock the builder stores when none was recorded; it asks for the mock to be
        /// recorded again.
        /// </summary>
        public const String EMPTY_MOCK_VALUE = @"
            <NewDataSet>
              <xs:schema id=""NewDataSet"" xmlns="""" xmlns:xs=""http://www.w3.org/2001/XMLSchema"" xmlns:msdata=""urn:schemas-microsoft-com:xml-msdata"">
                <xs:element name=""NewDataSet"" msdata:IsDataSet=""true"" msdata:MainDataTable=""Mock"" msdata:UseCurrentLocale=""true"">
                  <xs:complexType>
                    <xs:choice minOccurs=""0"" maxOccurs=""unbounded"">
                      <xs:element name=""Mock"">
                        <xs:complexType>
                          <xs:sequence>
                            <xs:element name=""Mock"" type=""xs:string"" />
                          </xs:sequence>
                        </xs:complexType>
                      </xs:element>
                    </xs:choice>
                  </xs:complexType>
                </xs:element>
              </xs:schema>
              <Mock>
                <Mock>Necessário Regravar o Mock</Mock>
              </Mock>
            </NewDataSet>
        ";
        private readonly IRdbComparer _comparer;
        private readonly ISqlServerExceptionHandling _sqlServerExceptionHandling;
        private readonly IOracleExceptionHandling _oracleExceptionHandling;
        private readonly IRdbDatabaseCredentialResourceManager _rdbCredentialResourceManager;


        /// <summary>
        /// Every dependency is required, so a null argument throws ArgumentNullException at
        /// construction rather than a NullReferenceException later in Execute.
        /// </summary>
        public RdbCompareActivityEngine(IRdbComparer comparer,
            ISqlServerExceptionHandling sqlServerExceptionHandling,
            IOracleExceptionHandling oracleExceptionHandling, 
            IRdbDatabaseCredentialResourceManager rdbCredentialResourceManager)
        {
            _comparer = comparer ?? throw new ArgumentNullException(nameof(comparer));
            _sqlServerExceptionHandling = sqlServerExceptionHandling ?? throw new ArgumentNullException(nameof(sqlServerExceptionHandling));
            _oracleExceptionHandling = oracleExceptionHandling ?? throw new ArgumentNullException(nameof(oracleExceptionHandling));
            _rdbCredentialResourceManager = rdbCredentialResourceManager ?? throw new ArgumentNullException(nameof(rdbCredentialResourceManager));
        }

        public void Execute(IActivityContext<RdbCompareActivity> context)
        {
            // Cancellation is checked once before any work, and the same token is passed to the
            // comparer. OperationCanceledException is not among the caught types, so it reaches
            // the caller.
            context.CancellationToken.ThrowIfCancellationRequested();
            // Substitution runs before the mock checks, so the activity's Query is rewritten even
            // when the activity then fails for lack of a mock.
            SetEnvironmentVariables(context);
            
            if(String.IsNullOrWhiteSpace(context.Activity.MockValue))
            {
                context.Status.SetFailed("É necessário que exista um Mock na Atividade de Comparação para que ela possa ser executada.");
                return;
            }
            
            // This is an exact, case-sensitive string match against the verbatim literal,
            // including its indentation and line breaks, so a placeholder stored with different
            // whitespace is not caught here.
            if(context.Activity.MockValue.Equals(EMPTY_MOCK_VALUE))
            {
                context.Status.SetFailed($"É necessário regravar o Mock antes de executar essa atividade.");
                return;
            }

            try
            {
                IRdbDatabaseConnectionResource databaseConnection;
                // With UseContext, the manager reuses a connection resource already in the context
                // or falls back to the environment's default credential. Otherwise the activity's
                // own DatabaseCredential must be non-null here, because its DisplayName is read.
                if (context.Activity.UseContext)
                {
                    context.Status.AddStage(0, "Identificando se será utilizado conexão do contexto ou padrão do ambiente");
                    databaseConnection = _rdbCredentialResourceManager.GetDatabaseConnectionFromContext(context);
                }
                else
                {
                    context.Status.AddStage(0, $"Utilizando conexão da credencial: {context.Activity.DatabaseCredential.DisplayName}");
                    databaseConnection = _rdbCredentialResourceManager.GetDatabaseConnectionResourceFromDatabaseCredential(context.Activity.DatabaseCredential);
                }

                // GetCompareInput copies the already substituted Query, so this call must stay
                // after SetEnvironmentVariables.
                var input = this.GetCompareInput(context.Activity, databaseConnection);

                var result = _comparer.Compare(input, context.CancellationToken);

                context.Resources.Add(result);

                // The test outcome is result.AreEquals, and the comparer turns result.DiffTable
                // into the data attached to the test.
                context.Tests.Add(
                    result.AreEquals,
                    message: "Ambas consultas devem ter o mesmo retorno",
                    dataJson: _comparer.GetDiffTableValue(result.DiffTable));
            }
            catch (SqlException ex)
            {
                // Only these four exception types become a failed status; the provider-specific
                // handlers build the message text from the driver exception.
                var exMessage = _sqlServerExceptionHandling.GetErrorMessage(ex);

                context.Status.SetFailed(exMessage);
            }
            catch(OracleException ex)
            {
                var exMessage = _oracleExceptionHandling.GetErrorMessage(ex);
                context.Status.SetFailed(exMessage);
            }
            catch (EnvironmentHasNoDatabaseCredentialRelatedException)
            {
                context.Status.SetFailed("Não foi encontrado nenhuma conexão de base no contexto e o ambiente não tem nenhuma credencial de banco de dados padrão vinculada");
            }
            catch (InvalidDatabaseCredentialNameException)
            {
                context.Status.SetFailed("Não foi possível conectar com a base de dados para executar essa atividade, a credencial de banco de dados não possui um nome de base definido. É necessário alterar a credencial informando um nome da base ou pluggable.");
            }
        }

        private static void SetEnvironmentVariables(IActivityContext<RdbCompareActivity> context)
        {
            // Replaces the query in place on the activity entity, so every later read of Query
            // sees the substituted text.
            context.Activity.Query = context.SetEnviromentVariables(context.Activity.Query);
        }

        private IRdbCompareInput GetCompareInput(RdbCompareActivity activity, IRdbDatabaseConnectionResource resource)
        {
            return new RdbCompareInput
            {
                Provider = resource.Provider,
                ConnectionString = resource.ConnectionString,
                Query = activity.Query,
                MockValue = activity.MockValue,
                FieldsToIgnore = activity.FieldsToIgnore
            };
        }
    }
}
