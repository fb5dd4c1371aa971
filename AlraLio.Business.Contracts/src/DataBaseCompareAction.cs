/*
 * Compares the rows a SQL query returns from this action's database, or from a mock table, with
 * the rows the same query returns from the database of an IDbResource found among the exchanged
 * resources. DoWork derives the Oracle database name; CompareDataBase then substitutes the product
 * version into both database names, fetches both tables through the IDataBaseCompareEngine from
 * the engine factory, and turns the engine's verdict into a TestResult. Exceptions in setup or
 * comparison are returned as Failed results. The action also implements IDbResource by exposing
 * its own DTO as DataBase.
 */
#pragma warning disable 1591

namespace AlraLio.Business.Contracts
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.Threading;
    using System.IO;
    using AlraLio.Common.Contracts;
    using AlraLio.Common.Contracts.Dtos;
    using AlraLio.Core.Common.Core;
    using AlraLio.Core.Contracts;
    using AlraLio.Core.Common.Exceptions;
    using AlraLio.Common.Contracts.Extensions;
    using AlraLio.Engine.Common;
    [DataContract]
    public class DataBaseCompareAction : AlraLioActionBase, IDbResource
    {
        [DataMember]
        public DataBaseCompareDto DataBaseCompare { get; set; }

        /// <summary>
        /// Reading returns the compare DTO as its base type; setting casts back, so assigning a
        /// DataBaseActivityDto that is not a DataBaseCompareDto throws InvalidCastException.
        /// </summary>
        public DataBaseActivityDto DataBase { get => this.DataBaseCompare; set { DataBaseCompare = (DataBaseCompareDto)value; } }

        public override TestResult DoWork(IEnumerable<IResourceExchange> resourceExchange, CancellationToken cancellationToken)
        {
            try 
            {
                // For Oracle, ServerName holds server and database joined by '/': "srv/DB1" sets
                // DbName to "DB1", while the server used for the query is "srv". A ServerName
                // without '/' throws IndexOutOfRangeException, which the catch below reports.
                if(this.DataBaseCompare.DbType == DbTypeEnum.Oracle)
                {
                    this.DataBaseCompare.DbName = this.DataBaseCompare.ServerName.Split('/')[1].ToString();
                }
                
                return this.CompareDataBase(resourceExchange, cancellationToken);
            }
            catch(Exception e)
            {
                // Also catches the ResourceNotFoundException from CompareDataBase; the log joins
                // the message and any inner exception's message with no separator.
                return new TestResult(testStatus: TestStatusEnum.Failed, activityId: this.DataBaseCompare.Id, activityName: this.DataBaseCompare.Name, log: e.Message + e.InnerException?.Message)
                {
                    ActivityType = this.GetType().Name
                };
            }

        }

        private TestResult CompareDataBase(IEnumerable<IResourceExchange> resourceExchange, CancellationToken cancellationToken)
        {
            // Cancellation is checked once, before a fixed three-second blocking pause; it is not
            // observed during the pause or the queries.
            cancellationToken.ThrowIfCancellationRequested();
            System.Threading.Thread.Sleep(3000);
            // The first IDbResource in the sequence supplies the reference database; with none,
            // ResourceNotFoundException is thrown.
            if (!resourceExchange.Any(r => r is IDbResource))
            {
                throw new ResourceNotFoundException("Comparação de Banco necessita de uma resource do tipo IDbResource que não foi encontrado no contexto.");
            }
            var dbResource = (IDbResource)resourceExchange.First(r => r is IDbResource);

            var dbCompareEngine = this.alraLioEngineFactory.GetBusinessEngine<IDataBaseCompareEngine>();

            // Both names are rewritten in place on their DTOs, so the resource's DbName stays
            // changed for anything else holding that resource.
            this.DataBaseCompare.DbName = CommonExtensions.ReplaceVersion(this.ProductVersion, this.DataBaseCompare.DbName, true);
            dbResource.DataBase.DbName = CommonExtensions.ReplaceVersion(this.ProductVersion, dbResource.DataBase.DbName, true);

            try 
            {
                // table1 is the result under test (named firstTable, or the mock table); table2 is
                // the reference (secondTable); both come from the same Sql.
                var table1 = this.GetDataTableResultado(dbCompareEngine);
                var table2 = this.GetDataTableModelo(dbResource, dbCompareEngine);
    
                // FieldsToIgnore is passed through unchanged; equality is decided entirely by the
                // engine's IsEqual.
                var result = dbCompareEngine.CompareDataTables(table1, table2, this.DataBaseCompare.FieldsToIgnore);

                // On a match the result has no ResultMember; on a mismatch it carries the engine's
                // Result table.
                TestResult testResult = new TestResult()
                {
                    TestStatus = result.IsEqual ? TestStatusEnum.Success : TestStatusEnum.Failed,
                    ActivityId = this.DataBaseCompare.Id,
                    ActivityName = this.DataBaseCompare.Name,
                    Log = result.IsEqual ? "Comparação de Base de Dados não encontrou diferenças" : "Houve diferenças na comparação do banco de Dados",
                    ResultMember = result.IsEqual ? null : new DataBaseCompareResultMember { DataTable = result.Result },
                    ActivityType = this.GetType().Name
                };
                
                return testResult;
            }
            catch (Exception ex)
            {
                // Failures while fetching or comparing tables become a Failed result whose log is
                // only the exception message.
                return new TestResult(
                    testStatus: TestStatusEnum.Failed,
                    activityId: this.DataBaseCompare.Id,
                    activityName: this.DataBaseCompare.Name,
                    log: ex.Message)
                {
                    ActivityType = this.GetType().Name
                };
            }

        }

        private DataTable GetDataTableModelo(IDbResource dbResource, IDataBaseCompareEngine dbCompareEngine)
        {        
            // The resource's server name is split the same way for Oracle, but its DbName is used
            // as already set on the resource.
            var dbData = new DBData
            {
                ServerName = dbResource.DataBase.DbType == DbTypeEnum.Oracle ? dbResource.DataBase.ServerName.Split('/')[0].ToString() : dbResource.DataBase.ServerName,
                DbName = dbResource.DataBase.DbName,                                
                UserName = dbResource.DataBase.DbUser,
                Password  = dbResource.DataBase.DbPassword
            };

            return dbCompareEngine.GetDataTable(dbResource.DataBase.DbType, dbData, this.DataBaseCompare.Sql,"secondTable");
        }


        private DataTable GetDataTableResultado(IDataBaseCompareEngine dbCompareEngine)
        {
            DataTable dataTable;
               
            // With IsMock, the table comes from MockValue, XML that carries its own schema, read
            // by DataSet.ReadXml in ReadSchema mode; the first table is used, and a set with no
            // tables throws, which the caller's catch reports.
            if(DataBaseCompare.IsMock)
            {
                if(DataBaseCompare.Mock == null)
                {
                    throw new ArgumentNullException("A opção de Mock dos resultados foi selecionada mas a tabela com resultado do Mock está vazia.");
                }

                StringReader sr = new StringReader(DataBaseCompare.Mock.MockValue);
                
                DataSet dataSet = new DataSet();
                
                dataSet.ReadXml(sr, XmlReadMode.ReadSchema);
                
                dataTable = dataSet.Tables[0];                
            }
            else
            {
                var dbData = new DBData
                {
                    ServerName = this.DataBaseCompare.DbType == DbTypeEnum.Oracle ? this.DataBaseCompare.ServerName.Split('/')[0].ToString() : this.DataBaseCompare.ServerName,
                    DbName = this.DataBaseCompare.DbName,                                
                    UserName = this.DataBaseCompare.DbUser,
                    Password  = this.DataBaseCompare.DbPassword
                };

                dataTable = dbCompareEngine.GetDataTable(this.DataBaseCompare.DbType, dbData, this.DataBaseCompare.Sql, "firstTable");
            }
            
            return dataTable;
        }

    }
}
