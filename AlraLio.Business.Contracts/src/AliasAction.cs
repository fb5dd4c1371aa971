/*
 * Creates a database alias for a test run and reports the outcome as a TestResult instead of
 * throwing. DoWork takes the alias settings from one of two places. In context mode it uses a
 * database resource plus the product version folders; otherwise it uses the Alias DTO's own
 * fields. It asks the alias manager engine to create the alias and keeps the name the engine
 * returns. It may then write that name as DefaultDB into RM.Host.exe.config in the chosen folder,
 * as steered by the last JSON resource, and stores the final name back into Alias.Name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Threading;
using System.Xml.Linq;
using AlraLio.Common.Contracts;
using AlraLio.Common.Contracts.Dtos;
using AlraLio.Core.Common.Exceptions;
using AlraLio.Core.Contracts;
using AlraLio.Engine.Common;

namespace AlraLio.Business.Contracts
{
    [DataContract]
    public class AliasAction : AlraLioActionBase, IAliasResource
    {
        /// <summary>
        /// File name handed to the alias engine in both modes, together with the chosen directory.
        /// </summary>
        public const string FileName = "Alias.dat";
        /// <summary>
        /// Fixed credentials passed only in context mode; the non-context path sends Alias.DbUser
        /// and Alias.DbPassword instead.
        /// </summary>
        private const string DefaultRMUser = "SYSDBA";
        private const string DefaultRMPassword = "masterkey";

        [DataMember]
        public AliasDto Alias { get; set; }

        public override TestResult DoWork(IEnumerable<IResourceExchange> resourceExchange, CancellationToken cancellationToken)
        {
            // Any exception from here on, including the NotFoundException and directory checks
            // below, becomes a Failed result carrying the exception message.
            try
            {
                var aliasManagerEngine = alraLioEngineFactory.GetBusinessEngine<IAliasManagerEngine>();
                // Spaces are stripped before the name reaches the engine, e.g. "Base Teste 1"
                // becomes "BaseTeste1".
                var aliasName = Alias.Name.Replace(" ", string.Empty);
                // Null when no IJsonResource is present; CreateRMHostDefaultDb treats that as
                // permission to write DefaultDB, and no custom tags are sent.
                var aliasParams = GetResource(resourceExchange);

                if (Alias.ExecutionContext == ExecutionContextEnum.Context)
                {
                    if (resourceExchange.Any(r => r is IDbResource))
                    {
                        var dbResource = (IDbResource)resourceExchange.First(r => r is IDbResource);

                        if (dbResource == null)
                            throw new NotFoundException("Não existe nenhum resource de banco de dados a ser usado na criação do alias.");

                        if (ProductVersion == null)
                            throw new NotFoundException("Alias deve ser executado somente dentro de um projeto de testes ou agendamento.");

                        // The developer path wins when both exist; the tester path is only a
                        // fallback, and if neither exists the action fails.
                        var productVersionDirectoryToUse = string.Empty;
                        if (Directory.Exists(ProductVersion.PathDeveloper))
                            productVersionDirectoryToUse = ProductVersion.PathDeveloper;
                        else
                        {
                            if (Directory.Exists(ProductVersion.PathTester))
                                productVersionDirectoryToUse = ProductVersion.PathTester;
                            else
                            {
                                throw new DirectoryNotFoundException("Nenhum dos diretórios '" + ProductVersion.PathDeveloper + "' e '" +
                                        ProductVersion.PathTester + "' foram encontrados na máquina para a criação do Alias.");
                            }
                        }

                        // Any DbType other than SqlServer is treated as Oracle.
                        var dataBaseType = dbResource.DataBase.DbType == DbTypeEnum.SqlServer ? DataBaseType.SqlServer : DataBaseType.Oracle;
                        if (dataBaseType == DataBaseType.Oracle)
                        {

                            /* Caso esteja sendo usado o alias de oracle,
                                será necessário info adicional no preenchimento dos params 
                                do alias (inclusive, serverDomain)*/

                            var serverHost = dbResource.DataBase.ServerName.Split('/')[0].ToString();
                            // ServerName must have the form host/port, e.g. "dbhost/1521"; without
                            // a slash the [1] index throws and the run is reported as Failed. The
                            // server string sent to the engine joins host, slash, DbName and
                            // ServerDomain, e.g. "dbhost/" + "ORCL" + ".corp" gives
                            // "dbhost/ORCL.corp", and the database name argument is null.
                            var serverPort = dbResource.DataBase.ServerName.Split('/')[1].ToString();
                            var serverName = serverHost + "/" + dbResource.DataBase.DbName + dbResource.DataBase.ServerDomain;

                            // The engine's return value replaces aliasName, so the name written to
                            // the config and reported can differ from the requested one.
                            aliasName = aliasManagerEngine.CreateAliasName(dataBaseType, aliasName, productVersionDirectoryToUse,
                                                                            FileName, serverName,  null, DefaultRMUser, DefaultRMPassword, aliasParams?.CustomAliasTags);
                        }
                        else
                        {
                            aliasName = aliasManagerEngine.CreateAliasName(dataBaseType, aliasName, productVersionDirectoryToUse,
                                                                            FileName, dbResource.DataBase.ServerName,  dbResource.DataBase.DbName, DefaultRMUser, DefaultRMPassword, aliasParams?.CustomAliasTags);
                        }

                        CreateRMHostDefaultDb(aliasParams, aliasName, productVersionDirectoryToUse);
                    }
                    else
                    {
                        throw new ResourceNotFoundException(@"Alias do tipo contexto necessita de uma resource do 
                                                tipo IDbResource que não foi encontrado.");
                    }
                }
                else
                {
                    // Non-context mode needs no resources: everything comes from the Alias DTO,
                    // FilePath serves as both the alias directory and the place RM.Host.exe.config
                    // is looked for, and no custom tags are passed.
                    aliasName = aliasManagerEngine.CreateAliasName(Alias.DbType == DbTypeEnum.SqlServer ? DataBaseType.SqlServer : DataBaseType.Oracle, 
                                                                    aliasName, Alias.FilePath, FileName, Alias.ServerName, Alias.DbName, Alias.DbUser, Alias.DbPassword);

                    CreateRMHostDefaultDb(aliasParams, aliasName, Alias.FilePath);
                }

                // Only reached on success, so a failed result reports the name as it was before
                // this run.
                Alias.Name = aliasName;
                var result = new TestResult(TestStatusEnum.Success, Id, Alias.Name, string.Format("Alias criado com sucesso com o nome {0}.", aliasName)) { ActivityType = GetType().Name };

                return result;
            }
            catch (Exception e)
            {
                return new TestResult(TestStatusEnum.Failed, Id, Alias.Name, e.Message) { ActivityType = GetType().Name };
            }
        }
        
        private AliasJsonResourceParams GetResource(IEnumerable<IResourceExchange> resourceExchange)
        {
            // When several JSON resources are present, the last one wins.
            var resourceItem = resourceExchange.LastOrDefault(r => r is IJsonResource) as IJsonResource;
            if (resourceItem == null)
                return null;

            var aliasParams = resourceItem.GetResource<AliasJsonResourceParams>();
            return aliasParams;
        }

        /// <summary>
        /// Runs when there are no JSON parameters or when CreateHostDefaultDb is true; a missing
        /// config file makes it a silent no-op rather than an error.
        /// </summary>
        private void CreateRMHostDefaultDb(AliasJsonResourceParams aliasParams, string aliasName, string pathToUse)
        {
            if (aliasParams != null && !aliasParams.CreateHostDefaultDb) 
                return;

            var rmHostExePath = Path.Combine(pathToUse, "RM.Host.exe.config");
            if (!File.Exists(rmHostExePath))
                return;

            var xdocument = XElement.Load(rmHostExePath);
            var xmlns = xdocument.GetDefaultNamespace();
            var appSettings = xdocument.Element(xmlns + "appSettings");
            // Searches the key attributes of the appSettings children for DefaultDB, compared
            // case-insensitively.
            var defaultDBXElement = appSettings.Elements().Attributes(xmlns + "key").FirstOrDefault(x => x.Value.Equals("DefaultDB", StringComparison.InvariantCultureIgnoreCase));
            if (defaultDBXElement == null)
            {
                appSettings.Add(new XElement("add", new XAttribute("key", "DefaultDB"),
                                                    new XAttribute("value", aliasName)));
            }
            else
            {
                // Overwrites the attribute that directly follows key on the matching element,
                // which is expected to be its value attribute, e.g. <add key="DefaultDB"
                // value="Old"/> gets value set to the new alias name.
                defaultDBXElement.NextAttribute.Value = aliasName;
            }

            // The config file is rewritten in place with the updated appSettings.
            xdocument.Save(rmHostExePath);
        }
    }
}
