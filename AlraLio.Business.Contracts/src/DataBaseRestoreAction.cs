/*
 * Restores a database backup as a test step and reports the outcome as a TestResult. DoWork picks
 * the Oracle or SQL Server path from the DTO's DbType. Each path resolves the database name and
 * the version-substituted backup path, asks the database engine to restore, and writes the chosen
 * name back into the DTO. Because the class is also an IDbResource, a later ScriptSqlAction can
 * read DbName and, for Oracle, ServerDomain from it. Any exception becomes a Failed result.
 */
namespace AlraLio.Business.Contracts
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.Threading;

    using global::AlraLio.Common.Contracts;
    using global::AlraLio.Common.Contracts.Dtos;
    using global::AlraLio.Common.Contracts.Extensions;

    using Core.Contracts;

    using Engine.Common;

    [DataContract]
    public class DataBaseRestoreAction : AlraLioActionBase, IDbResource
    {
        [DataMember]
        public DataBaseRestoreDto DataBaseRestore { get; set; }

        /// <summary>
        /// Exposes the restore DTO through IDbResource. The getter returns the same object, and the
        /// setter casts, so assigning anything other than a DataBaseRestoreDto throws
        /// InvalidCastException.
        /// </summary>
        public DataBaseActivityDto DataBase
        {
            get { return this.DataBaseRestore; }
            set
            {
                this.DataBaseRestore = (DataBaseRestoreDto)value;
            }
        }

        public override TestResult DoWork(IEnumerable<IResourceExchange> resourceExchange, CancellationToken cancellationToken)
        {
            try
            {
                if (this.DataBaseRestore.DbType == DbTypeEnum.Oracle)
                {
                    return this.RestoreOracleServer(cancellationToken);
                }

                return this.RestoreSqlServer(cancellationToken);
            }
            catch (Exception ex)
            {
                // A null InnerException adds nothing, because string concatenation treats null as
                // empty. The two messages are joined with no separator.
                return new TestResult(TestStatusEnum.Failed, this.DataBaseRestore.Id, this.DataBaseRestore.Name, ex.Message + ex.InnerException?.Message)
                               {
                                   ActivityType = this.GetType().Name
                               };
            }
        }

        private TestResult RestoreSqlServer(CancellationToken cancellationToken)
        {
            var databaseEngine = alraLioEngineFactory.GetBusinessEngine<IDataBaseEngine>();
            // Connects to master rather than to the database that is being restored.
            var con = databaseEngine.CreateSqlConnection(this.DataBase.ServerName, this.DataBase.DbUser, this.DataBase.DbPassword, "master");

            // DataBase returns DataBaseRestore itself, so both assignments write the same DbName
            // field.
            this.DataBaseRestore.DbName = this.DataBase.DbName = this.GetDatabaseName();
            var backupFile = this.ProductVersion.ReplaceVersion(this.DataBaseRestore.BackupFile, true);

            databaseEngine.RestoreSqlServer(con, backupFile, this.DataBaseRestore.DbName, cancellationToken);
            return new TestResult(
                TestStatusEnum.Success,
                this.DataBaseRestore.Id,
                this.DataBaseRestore.Name,
                "Base restaurada com sucesso com o nome [" + this.DataBaseRestore.DbName + "] no servidor [" + this.DataBaseRestore.ServerName + "]. Arquivo de Backup: " + backupFile)
                       {
                           ActivityType = this.GetType().Name
                       };
        }

        private string GetDatabaseName()
        {
            if(this.DataBaseRestore.DbNameType == FixedOrRandomEnum.Fixed)
            {
                return this.ProductVersion.ReplaceVersion(this.DataBaseRestore.DbName, true);
            }

            // Only the uppercased name part of the random file name is kept. With ProductId 3 and
            // first project id 7, the result looks like TF_<random>_3_7. First throws when
            // TestProjectIds is empty, and DoWork turns that into a Failed result.
            var randomFileName = Path.GetFileNameWithoutExtension(Path.GetRandomFileName()).ToUpper();
            var projectId = this.TestProjectIds.First();
            return $"TF_{randomFileName}_{this.DataBaseRestore.ProductId}_{projectId}";
        }

        /// <summary>
        /// Returns the second and third dot-separated parts of the host, each with a leading dot:
        /// "db01.corp.local" gives ".corp.local". A host without a dot gives null.
        /// </summary>
        private string GetDominio(string serverName)
        {
            var dominio = string.Empty;
            if (serverName.Contains("."))
            {
                dominio = "." + serverName.Split('.')[1].ToString() + "." + serverName.Split('.')[2].ToString();
            }
            else
            {
                return null;
            }

            return dominio;
        }

        private TestResult RestoreOracleServer(CancellationToken cancellationToken)
        {
            var databaseEngine = alraLioEngineFactory.GetBusinessEngine<IDataBaseEngine>();

            this.DataBaseRestore.DbName = this.DataBase.DbName = this.GetDatabaseName();
            var backupFile = this.ProductVersion.ReplaceVersion(this.DataBaseRestore.BackupFile, true);
            // ServerName is read as "host/service": "db01.corp.local/ORCL" gives host
            // "db01.corp.local" and service "ORCL".
            var host =  DataBase.ServerName.Split('/')[0].ToString();
            var service = DataBase.ServerName.Split('/')[1].ToString();

            // Stored so that context scripts can build the Oracle service name as DbName plus this
            // suffix.
            this.DataBaseRestore.ServerDomain = this.GetDominio(host);
            
            var con = databaseEngine.CreateDbaOracleConnection(host, service, DataBase.DbUser, DataBase.DbPassword);

            this.DataBaseRestore.BackupFile = this.ProductVersion.ReplaceVersion(this.DataBaseRestore.BackupFile, true);

            databaseEngine.RestoreOracle(con, this.DataBaseRestore.DbName, this.DataBaseRestore.BackupFile);

            return new TestResult(
                TestStatusEnum.Success,
                this.DataBaseRestore.Id,
                this.DataBaseRestore.Name,
                "Base restaurada com sucesso com o nome [" + this.DataBaseRestore.DbName + "] no servidor [" + this.DataBaseRestore.ServerName + "]. Arquivo de Backup: " + backupFile)
            {
                ActivityType = this.GetType().Name
            };
        }
    }
}
