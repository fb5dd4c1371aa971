/*
 * Maintains an XML alias file whose root holds one DbConfig element per alias, each identified by
 * its Alias child compared without regard to case. Create wraps InternalCreateAlias in a retry
 * loop. That method seeds an empty root when the file is missing or empty, renames a clashing
 * alias with a short random suffix, appends the new DbConfig and saves. Delete, Exists and the
 * ParseToRdbInput overloads resolve the path with ParseFilePath and find the section with
 * ParseDocument; parsing then turns the section into a connection string plus a provider chosen
 * from the DbProvider text. Every operation loads the file from disk and writes it back whole,
 * keeping no state between calls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using AlraLio.Engine.Rdb;
using AlraLio.Engine.Rm.Exceptions;

namespace AlraLio.Engine.Rm
{
    public class AliasFileManager : IAliasFileManager
    {
        const string _aliasSection = "Alias";
        const string _aliasFileName = "Alias.dat";
        /// <summary>
        /// Provider texts accepted by GetProvider are compared ignoring case, while DB_TYPE_SQL is
        /// compared exactly against DbType in InternalCreateAlias.
        /// </summary>
        const string SQL_PROVIDER = "SqlClient";
        const string ORACLE_PROVIDER = "OracleClient";
        const string DB_TYPE_SQL = "SqlServer";

        /// <summary>
        /// Runs InternalCreateAlias up to four times. attempts is incremented before the check, so
        /// failures on attempts 1, 2 and 3 each sleep two seconds and retry, and a fourth failure
        /// leaves the loop. The thrown exception carries the last error's message, its inner
        /// message if any, and the last error as inner exception. Every exception type is retried,
        /// including those caused by the input itself.
        /// </summary>
        public IAliasResource Create(ICreateAliasInput input)
        {
            var attempts = 0;
            var maxAttempts = 3;
            Exception lastException = null;

            do
            {
                attempts++;
                try
                {
                    return InternalCreateAlias(input);
                }
                catch (Exception e)
                {
                    lastException = e;

                    if (attempts <= maxAttempts)
                    {
                        System.Threading.Thread.Sleep(2000);
                    }
                }
            }
            while (attempts <= maxAttempts);

            throw new Exception("Erro ao criar o alias. " + lastException.Message + " " + lastException.InnerException?.Message, lastException);
        }


        static AliasResource InternalCreateAlias(ICreateAliasInput input)
        {
            var filePath = ParseFilePath(input.FilePath);
            // A missing or zero-length file gets a skeleton with only the root element and its
            // default namespace, so the Load below has something to parse and new sections share
            // that namespace.
            if (!File.Exists(filePath) || File.ReadAllText(filePath).Length == 0)
            {
                var builder = new StringBuilder();
                builder.AppendLine(@"<?xml version=""1.0"" standalone=""yes""?>");
                builder.AppendLine(@"<RMSAliasData xmlns=""http://tempuri.org/RMSAliasData.xsd"">");
                builder.AppendLine(@"</RMSAliasData>");
                File.WriteAllText(filePath, builder.ToString(), Encoding.Default);
            }

            var xmlDocument = XElement.Load(filePath);
            // Every element name below is built from this namespace; unqualified names would not
            // match the existing entries.
            var xmlns = xmlDocument.GetDefaultNamespace();

            // Checks the Alias child of every DbConfig ignoring case, so 'Prod' clashes with an
            // existing 'PROD'.
            var aliasHasDuplicatedName = xmlDocument.Elements().Elements(xmlns + _aliasSection)
                .Any(x => x.Value.Equals(input.Alias, StringComparison.InvariantCultureIgnoreCase));

            // On a clash the name gets '_' plus the first four hex digits of a new GUID, for
            // example 'Prod' becomes something like 'Prod_3f9a'. The returned AliasResource
            // carries this final name, so callers must use it rather than input.Alias.
            var aliasValue = aliasHasDuplicatedName == false ? input.Alias : input.Alias + "_" + Guid.NewGuid().ToString("N").Substring(0, 4);

            // For any DbType other than exactly 'SqlServer', the server is stored as
            // 'server/dbname' and DbName is written empty; BuildOracleDataSource later splits that
            // value on '/'. For example, DbServer 'db01' with DbName 'XE' is stored as 'db01/XE'.
            xmlDocument.Add(new XElement(xmlns + "DbConfig",
                new XElement(xmlns + _aliasSection, aliasValue),
                new XElement(xmlns + "DbType", input.DbType),
                new XElement(xmlns + "DbProvider", input.DbProvider),
                new XElement(xmlns + "DbServer", input.DbType == DB_TYPE_SQL ? input.DbServer : input.DbServer + "/" + input.DbName),
                new XElement(xmlns + "DbName", input.DbType == DB_TYPE_SQL ? input.DbName : null),
                new XElement(xmlns + "UserName", input.Username),
                new XElement(xmlns + "Password", input.Password),

                new XElement(xmlns + "RunService", input.RunService),

                new XElement(xmlns + "JobServerEnabled", input.JobServerEnabled),
                new XElement(xmlns + "JobServerMaxThreads", input.JobServerMaxThreads),
                new XElement(xmlns + "JobServerLocalOnly", input.JobServerLocalOnly),
                new XElement(xmlns + "JobServerPollingInterval", input.JobServerPollingInterval),

                new XElement(xmlns + "ChartAlertEnabled", input.ChartAlertEnabled),
                new XElement(xmlns + "ChartAlertPollingInterval", input.ChartAlertPollingInterval),

                new XElement(xmlns + "ChartHistoryEnabled", input.ChartHistoryEnabled),
                new XElement(xmlns + "ChartHistoryPollingInterval", input.ChartHistoryPollingInterval),

                new XElement(xmlns + "RSSReaderMailEnabled", input.RSSReaderMailEnabled),
                new XElement(xmlns + "RSSReaderMailPollingInterval", input.RSSReaderMailPollingInterval),

                new XElement(xmlns + "JobServerProcessPoolEnabled", input.JobServerProcessPoolEnabled)));

            xmlDocument.Save(filePath);
            return new AliasResource
            {
                Name = aliasValue,
                FilePath = filePath,
            };
        }

        /// <summary>
        /// An existing file path is returned unchanged. Anything else is treated as a directory,
        /// created if absent, and the path of Alias.dat inside it is returned. That file need not
        /// exist yet, so readers check again.
        /// </summary>
        static String ParseFilePath(string input)
        {
            if (File.Exists(input))
            {
                return input;
            }

            if (Directory.Exists(input) == false)
            {
                Directory.CreateDirectory(input);
            }

            return Path.Combine(input, _aliasFileName);
        }

        /// <summary>
        /// Removes only the first DbConfig whose alias matches ignoring case, then rewrites the
        /// file. A missing alias throws InvalidOperationException, and a missing file throws
        /// FileNotFoundException from ParseDocument.
        /// </summary>
        public void Delete(string filePath, string aliasName)
        {
            filePath = ParseFilePath(filePath);
            var (aliasDocument, dbConfigSection) = ParseDocument(filePath, aliasName);

            if (dbConfigSection == null)
            {
                throw new InvalidOperationException("Alias(" + aliasName + ") não encontrado no arquivo de configuração");
            }

            dbConfigSection.Remove();
            aliasDocument.Save(filePath);
        }

        public bool Exists(string filePath, string aliasName)
        {
            filePath = ParseFilePath(filePath);
            var (_, dbConfigSection) = ParseDocument(filePath, aliasName);
            return dbConfigSection != null;
        }

        /// <summary>
        /// Returns the loaded root together with the first root child whose Alias element equals
        /// aliasName ignoring case, or null as the second item when none does. Children without an
        /// Alias element are skipped, because the null-conditional yields null and null is not
        /// equal to true.
        /// </summary>
        private static (XElement, XElement) ParseDocument(string filePath, string aliasName)
        {
            if (File.Exists(filePath) == false)
            {
                throw new FileNotFoundException("Arquivo de alias não encontrado em : " + filePath);
            }

            var aliasDocument = XElement.Load(filePath);
            var dbConfigSection = aliasDocument.Elements()
                .FirstOrDefault(x => x.Element(aliasDocument.GetDefaultNamespace() + _aliasSection)?.Value
                    .Equals(aliasName, StringComparison.InvariantCultureIgnoreCase) == true);

            return (aliasDocument, dbConfigSection);
        }
        /// <summary>
        /// The file is read twice, once inside Exists and once to fetch the section. A missing
        /// alias ends in AliasSectionNotFoundException rather than a null section.
        /// </summary>
        public IRdbConnectInput ParseToRdbInput(string filePath, string aliasName)
        {
            filePath = ParseFilePath(filePath);

            if (Exists(filePath, aliasName))
            {
                var (xmlDocument, dbConfigSection) = ParseDocument(filePath, aliasName);
                return ParseToRdbInput(dbConfigSection, xmlDocument.GetDefaultNamespace());
            }

            throw new AliasSectionNotFoundException(filePath, aliasName);
        }
        public IRdbConnectInput ParseToRdbInput(XElement dbConfigSection, XNamespace aliasNamespace)
        {
            // Default connection timeout is 15 seconds, passed as "Connect Timeout".
            return ParseToRdbInput(dbConfigSection, aliasNamespace, 15);
        }

        public IRdbConnectInput ParseToRdbInput(XElement dbConfigSection, XNamespace aliasNamespace, int connectionTimeout)
        {
            // The lambdas defer building, so only the branch that Parse picks reads the section.
            return Parse(dbConfigSection, aliasNamespace, () => CreateOraConInput(dbConfigSection, aliasNamespace, connectionTimeout), () => CreateSqlConInput(dbConfigSection, aliasNamespace, connectionTimeout));
        }

        /// <summary>
        /// Anything not SQL Server falls to the Oracle builder, but GetProvider throws on unknown
        /// provider text, so only SqlClient and OracleClient reach a builder. The choice here
        /// follows DbProvider, while the server/name layout written by Create follows DbType, so
        /// the two must agree for a section to parse correctly.
        /// </summary>
        IRdbConnectInput Parse(XElement dbConfigSection, XNamespace aliasNamespace, Func<IRdbConnectInput> oracleParse, Func<IRdbConnectInput> sqlServerParse)
        {
            if (GetProvider(dbConfigSection, aliasNamespace) == RdbProvider.SqlServer)
            {
                return sqlServerParse();
            }

            return oracleParse();
        }

        private IRdbConnectInput CreateOraConInput(XElement dbConfigSection, XNamespace aliasNamespace, int connectionTimeout)
        {
            var connectionStringBuilder = BuildConnectionString(dbConfigSection, aliasNamespace, connectionTimeout);

            return new RdbConnectInput
            {
                ConnectionString = connectionStringBuilder.ConnectionString,
                Provider = RdbProvider.Oracle,
            };
        }

        private IRdbConnectInput CreateSqlConInput(XElement dbConfigSection, XNamespace aliasNamespace, int connectionTimeout)
        {
            var connectionStringBuilder = BuildConnectionString(dbConfigSection, aliasNamespace, connectionTimeout);

            // Only the SQL Server path reads DbName and adds it as Initial Catalog. If the element
            // is absent, Element returns null and reading Value throws NullReferenceException.
            var dbName = dbConfigSection.Element(aliasNamespace + "DbName").Value;
            connectionStringBuilder.Add("Initial Catalog", dbName);

            return new RdbConnectInput
            {
                ConnectionString = connectionStringBuilder.ConnectionString,
                Provider = RdbProvider.SqlServer,
            };
        }

        /// <summary>
        /// Holds the keys shared by both providers; the same missing-element rule applies to
        /// UserName and Password.
        /// </summary>
        private DbConnectionStringBuilder BuildConnectionString(XElement dbConfigSection, XNamespace aliasNamespace, int connectionTimeout)
        {
            return new DbConnectionStringBuilder
            {
                { "Data Source", GetDataSource(dbConfigSection, aliasNamespace) },
                { "User Id", dbConfigSection.Element(aliasNamespace + "UserName").Value },
                { "Password", dbConfigSection.Element(aliasNamespace + "Password").Value },
                { "Connect Timeout", connectionTimeout }
            };
        }

        /// <summary>
        /// For Oracle the stored 'server/db' value is rewritten; SQL Server uses DbServer
        /// unchanged.
        /// </summary>
        private string GetDataSource(XElement dbConfigSection, XNamespace aliasNamespace)
        {
            var dbServerValue = dbConfigSection.Element(aliasNamespace + "DbServer").Value;

            if (GetProvider(dbConfigSection, aliasNamespace).Equals(RdbProvider.Oracle))
            {
                return BuildOracleDataSource(dbServerValue);
            }

            return dbServerValue;
        }

        private RdbProvider GetProvider(XElement dbConfigSection, XNamespace aliasNamespace)
        {
            var dbProvider = dbConfigSection.Element(aliasNamespace + "DbProvider").Value;

            if (dbProvider.Equals(SQL_PROVIDER, StringComparison.InvariantCultureIgnoreCase))
            {
                return RdbProvider.SqlServer;
            }
            else if (dbProvider.Equals(ORACLE_PROVIDER, StringComparison.InvariantCultureIgnoreCase))
            {
                return RdbProvider.Oracle;
            }
            else
            {
                throw new InvalidOperationException("O provider " + dbProvider + " não é suportado.");
            }
        }

        /// <summary>
        /// Takes the parts before and after the first '/' and inserts port 1521, so 'db01/XE' gives
        /// 'db01:1521/XE'. Parts after a second '/' are dropped, and a value with no '/' makes the
        /// index 1 lookup throw IndexOutOfRangeException.
        /// </summary>
        private string BuildOracleDataSource(string elementValue)
        {
            var server = elementValue.Split('/')[0];
            var db = elementValue.Split('/')[1];
            return $"{server}:1521/{db}";
        }
    }
}
