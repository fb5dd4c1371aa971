/*
 * Runs a SQL script against SQL Server or Oracle as a test step. In Context mode, the connection
 * comes from an IDbResource in the exchange, such as a DataBaseRestoreAction run earlier.
 * Otherwise, it comes from the connection fields on the ScriptSqlDto itself. Both paths end in the
 * engine's ExecuteScript and a Success result naming the database. Any exception, including a
 * missing resource, becomes a Failed result.
 */
namespace AlraLio.Business.Contracts
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.Threading;

    using global::AlraLio.Common.Contracts;
    using global::AlraLio.Common.Contracts.Dtos;
    using global::AlraLio.Common.Contracts.Extensions;
    
    using Core.Common.Exceptions;
    using Core.Contracts;
    
    using Engine.Common;

    [DataContract]
    public class ScriptSqlAction : AlraLioActionBase
    {
        [DataMember]
        public ScriptSqlDto ScriptSql { get; set; }

        public override TestResult DoWork(IEnumerable<IResourceExchange> resourceExchange, CancellationToken cancellationToken)
        {
            try
            {
                var databaseEngine = alraLioEngineFactory.GetBusinessEngine<IDataBaseEngine>();

                if (this.ScriptSql.ExecutionContext == ExecutionContextEnum.Context)
                {
                    // Any and First both filter on IDbResource, so when several are present the
                    // earliest one in the exchange is used.
                    if (resourceExchange.Any(r => r is IDbResource))
                    {
                        var resourceDb = (IDbResource)resourceExchange.First(r => r is IDbResource);
                        IDbConnection con;
                        if (resourceDb.DataBase.DbType == DbTypeEnum.Oracle)
                        {
                            string host = resourceDb.DataBase.ServerName.Split('/')[0].ToString();
                            // The Oracle service is the resource's DbName plus its ServerDomain
                            // suffix: "TF_AB_3_7" and ".corp.local" give "TF_AB_3_7.corp.local". A
                            // null ServerDomain adds nothing.
                            string service = resourceDb.DataBase.DbName + resourceDb.DataBase.ServerDomain;
                            con = databaseEngine.CreateOracleConnection(host, service, resourceDb.DataBase.DbUser, resourceDb.DataBase.DbPassword);
                        }
                        else
                        {
                            // For SQL Server, the connection opens directly on the resource's
                            // database.
                            con = databaseEngine.CreateSqlConnection(
                                   resourceDb.DataBase.ServerName,
                                   resourceDb.DataBase.DbUser,
                                   resourceDb.DataBase.DbPassword,
                                   resourceDb.DataBase.DbName);
                        }

                        databaseEngine.ExecuteScript(con, ScriptSql.Script);
                        return new TestResult(TestStatusEnum.Success, Id, ScriptSql.Name, $"Script executado com sucesso na base {resourceDb.DataBase.DbName}.")
                        {
                            ActivityType = GetType().Name
                        };
                    }

                    // Thrown inside the try, so a missing resource ends up as a Failed result with
                    // this message.
                    throw new ResourceNotFoundException(@"Script Sql do tipo contexto necessita de uma resource do 
                                                tipo IDbResource que não foi encontrado.");
                }


                IDbConnection conn;
                if (this.ScriptSql.DbType == DbTypeEnum.Oracle)
                {
                    string host = this.ScriptSql.ServerName.Split('/')[0].ToString();
                    // Here the service is the part after '/' in ServerName plus ServerDomain:
                    // "db01/ORCL" with ".corp.local" gives "ORCL.corp.local".
                    string service = this.ScriptSql.ServerName.Split('/')[1].ToString() + this.ScriptSql.ServerDomain;
                    conn = databaseEngine.CreateOracleConnection(host, service, this.ScriptSql.DbUser, this.ScriptSql.DbPassword);
                }
                else
                {
                    conn = databaseEngine.CreateSqlConnection(
                           this.ScriptSql.ServerName,
                           this.ScriptSql.DbUser,
                           this.ScriptSql.DbPassword,
                           this.ScriptSql.DbName);
                }

                databaseEngine.ExecuteScript(conn, ScriptSql.Script);
                return new TestResult(TestStatusEnum.Success, Id, ScriptSql.Name, $"Script executado com sucesso na base {this.ScriptSql.DbName}.")
                                   {
                                       ActivityType = GetType().Name
                                   };
            }
            catch (Exception ex)
            {
                // Joins the message with any inner exception message, with no separator between
                // them.
                return new TestResult(TestStatusEnum.Failed, Id, ScriptSql.Name, ex.Message + ex.InnerException?.Message)
                {
                    ActivityType = GetType().Name
                };
            }
        }
    }
}
