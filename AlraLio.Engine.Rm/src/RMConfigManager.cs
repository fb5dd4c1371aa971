using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.Threading;
using AlraLio.Engine.Rm.Exceptions;

namespace AlraLio.Engine.Rm
{
    /// <summary>
    /// Gerencia as configurações do RM.
    /// </summary>
    public abstract class RMConfigManager : IRMConfigManager
    {
        /// <summary>
        /// Seta uma configuração padrão nas AppSettings do arquivo de configuração informado.
        /// </summary>
        /// <param name="configFilePath">Caminho do arquivo de configuração.</param>
        public abstract void SetAppSettingsDefaults(string configFilePath);

        /// <summary>
        /// Seta as configurações padrão no arquivo de configuração informado.
        /// </summary>
        /// <param name="configFilePath">Caminho do arquivo de configuração.</param>
        public abstract void SetDefaultConfigurations(string configFilePath);

        /// <summary>
        /// Tenta resetar as configurações do arquivo.
        /// </summary>
        /// <param name="resetSettings">Action para "resetar" as configurações.</param>
        /// <param name="configPath">Caminho do arquivo de configuração.</param>
        /// <param name="maxTries">Número máximo de tentativas de execução. Mínimo 1.</param>
        /// <returns>Tupla onde os IsSuccess true indica que as configurações foram resetadas e a propriedadeMessage está preenchida. E o Message com os detalhes das exceções.</returns>
        public (bool IsSuccess, string Message) TryResetConfigSettings(Action resetSettings, string configPath, int maxTries)
        {
            // maxTries is checked before the loop because the do-while always runs once; zero or a
            // negative value would otherwise still make one attempt.
            if (maxTries <= 0)
            {
                throw new InvalidOperationException("Numero de tentativas deve ser maior que Zero.");
            }

            var tries = 0;
            var result = new StringBuilder();
            var success = false;

            do
            {
                try
                {
                    // The counter is raised before the call so a failing attempt still counts
                    // toward maxTries.
                    tries++;

                    resetSettings();

                    // Jumping the counter to maxTries is what ends the loop after a success.
                    tries = maxTries;
                    success = true;
                }
                catch (IOException ex)
                {
                    // IOException is treated as transient (for example the file is locked by
                    // another process), so it is logged and retried after a 3 second pause.
                    result.AppendLine(ex.Message);
                    Thread.Sleep(3000);
               }
                catch (XmlException ex)
                {
                    // A malformed file will not fix itself between attempts, so XML errors stop
                    // the loop at once.
                    result.AppendLine($"Erro ao ler as configurações do {configPath}. {ex.Message}");
                    success = false;
                    tries = maxTries;
                }
                catch (Exception ex)
                {
                    // Any other failure also stops retrying; only IOException leads to another
                    // attempt.
                    result.AppendLine($"Erro ao resetar as configurações do {configPath}. {ex.Message}");
                    success = false;
                    tries = maxTries;
                }
            }while (tries < maxTries);

            // Message gathers every error, including those from IOException attempts before a
            // later success, so it can be non-empty even when IsSuccess is true.
            return (success, result.ToString());
        }

        /// <summary>
        /// Verifica se o arquivo informado é um XML válido.
        /// </summary>
        public bool IsValidXml(string xmlFile)
        {
            try
            {
                // Only XmlException is turned into false; a missing file or an access error still
                // throws to the caller.
                XElement.Load(xmlFile);
                return true;
            }
            catch (XmlException)
            {
                return false;
            }
        }

        /// <summary>
        /// Retorna a tag appSettings do arquivo de configuração informado.
        /// </summary>
        /// <param name="configFilePath">Caminho do arquivo de configuração.</param>
        /// <returns>Tag appSettings do arquivo de configuração informado.</returns>
        public XElement GetAppSettings(string configFilePath)
        {
            CheckConfigFileExists(configFilePath);

            var config = XElement.Load(configFilePath);

            return GetAppSettings(config);
        }

        /// <summary>
        /// Seta a chave e o valor informado na tag appSettings do arquivo de configuração informado. Caso a chava seja existente seta o valor na mesma,
        /// caso contrário cria uma nova chave com o valor informado.
        /// </summary>
        /// <param name="key">Chave da AppSetting que deverá ser setada.</param>
        /// <param name="value">Valor da AppSetting que deverá ser setada.</param>
        /// <param name="configFilePath">Caminho do arquivo de configuração.</param>
        /// <exception cref="FileNotFoundException">Dispara uma exceção caso o arquivo de configuração informado não exista.</exception>
        public void SetAppSettingsKeyValue(string key, string value, string configFilePath)
        {
            CheckConfigFileExists(configFilePath);

            var config = XElement.Load(configFilePath);
            // The key is matched case-insensitively, so a differently cased key updates the
            // existing entry instead of adding a duplicate.
            var appSettingsAttribute = GetAppSettingsAttribute(key, config);

            if (appSettingsAttribute == null)
            {
                // The new element is created without a namespace, even when the root declares a
                // default namespace.
                GetAppSettings(config)
                    .Add(new XElement("add",
                                        new XAttribute("key", key),
                                        new XAttribute("value", value)));
            }
            else
            {
                // The value is assumed to be the attribute right after "key"; an entry written as
                // value="..." key="..." or with nothing after key would go wrong here.
                appSettingsAttribute.NextAttribute.Value = value;
            }

            // The whole document is written back, so comments and layout survive only as far as
            // XElement keeps them.
            config.Save(configFilePath);
        }

        /// <summary>
        /// Retorna o valor da chave informada na tag appSettings do arquivo de configuração informado.
        /// </summary>
        /// <param name="key">Chave que será pesquisado o valor na tag appSettings do arquivo informado.</param>
        /// <param name="configFilePath">Caminho do arquivo de configuração.</param>
        /// <returns>Valor da chave informada.</returns>
        public string GetAppSettingsValueByKey(string key, string configFilePath)
        {
            // Null is returned both when the key is absent; a missing file or a missing
            // appSettings section throws instead.
            var result = GetAppSettingsAttribute(key, configFilePath);

            if (result == null)
            {
                return null;
            }

            return result.NextAttribute.Value;
        }

        /// <summary>
        /// Dispara uma exceção quando o arquivo de configuração informado não existir.
        /// </summary>
        /// <param name="configFilePath">Caminho do arquivo de configuração.</param>
        protected void CheckConfigFileExists(string configFilePath)
        {
            if (!File.Exists(configFilePath))
            {
                throw new FileNotFoundException($"O arquivo de configuração {configFilePath} não foi encontrado.");
            }
        }

        /// <summary>
        /// Retorna o XAttribute que tenha o key informado.
        /// </summary>
        /// <param name="key">Valor do key que deseja pesquisar no arquivo de configuração (Case Insensitive).</param>
        /// <param name="configFilePath">Caminho do arquivo de configuração.</param>
        /// <returns>Atributo encontrado.</returns>
        private XAttribute GetAppSettingsAttribute(string key, string configFilePath)
        {
            CheckConfigFileExists(configFilePath);

            var config = XElement.Load(configFilePath);

            return GetAppSettingsAttribute(key, config);
        }

        /// <summary>
        /// Retorna o XAttribute que tenha o key informado.
        /// </summary>
        /// <param name="key">Valor do key que deseja pesquisar no arquivo de configuração (Case Insensitive).</param>
        /// <param name="config">XElement que contém o conteudo do arquivo de configuração.</param>
        /// <returns>Atributo encontrado.</returns>
        private XAttribute GetAppSettingsAttribute(string key, XElement config)
        {
            // Only the first element carrying a matching key attribute is returned.
            var xmlns = config.GetDefaultNamespace();

            return GetAppSettings(config)
                        .Elements()
                        .Attributes("key")
                        .FirstOrDefault(x => x.Value.Equals(key, StringComparison.InvariantCultureIgnoreCase));
        }

        /// <summary>
        /// Retorna a tag AppSettings do XElement informado.
        /// </summary>
        /// <param name="config">XElement que contém o conteudo do arquivo de configuração.</param>
        /// <returns>Tag AppSettings do XElement informado.</returns>
        private XElement GetAppSettings(XElement config)
        {
            XNamespace xmlns = config.GetDefaultNamespace();
            // The default namespace is applied so that appSettings is also found in files that
            // declare an xmlns on the root.
            var appSettings = config.Element(xmlns + "appSettings");

            if (appSettings == null)
            {
                // A file without appSettings is reported as an error rather than having the
                // section created.
                throw new NotFoundException("appSettings nao encontrado no arquivo de configuração.");
            }

            return appSettings;
        }
    }
}
