using System;
using System.Linq;
using System.IO;
using System.Diagnostics;
using AlraLio.Engine.Rdb;

namespace AlraLio.Engine.Rm
{
    /// <summary>
    /// Gerencia o produto RM.
    /// </summary>
    public class RMProductManager : IRMProductManager
    {
        /// <summary>
        /// Nome do arquivo de versão do aplicativo RM
        /// </summary>
        private const string FileVersion = "RM.Version.dll";

        /// <summary>
        /// Quantidade de caracteres referente a versão principa do RM.
        /// </summary>
        private const int MainRMVersionCharCount = 7;

        /// <summary>
        /// Manager responsável pelas conexões de banco de dados.
        /// </summary>
        private readonly IRdbManager _rdbManager;

        /// <summary>
        /// Cria uma nova instancia da classe <see cref="RMProductManager"/> com os parametro informado.
        /// </summary>
        /// <param name="rdbManager">Manager responsável pelas conexões de banco de dados.</param>
        public RMProductManager(IRdbManager rdbManager)
        {
            _rdbManager = rdbManager ?? throw new ArgumentNullException(nameof(rdbManager));
        }

        /// <summary>
        /// Retorna a versão do banco de dados a partir da conexão informada.
        /// </summary>
        /// <param name="connectionInput">Conexão de banco de dados.</param>
        /// <returns>Versão do banco de dados.</returns>
        public string GetDbVersion(IRdbConnectInput connectionInput)
        {
            try
            {
                // Only the first row of GPARAMS is read; any further rows are ignored.
                var dataTable = _rdbManager.Connect(connectionInput)
                                    .ExecuteQuery("SELECT VERSAOBASE FROM GPARAMS", null);

                if (dataTable.Rows.Count <= 0)
                {
                    // This exception is thrown inside the try, so the catch below wraps it and the
                    // caller only sees it as the inner exception.
                    throw new Exception("Não foi encontrado nenhuma informação de versao de base na conexão informada.");
                }

                return dataTable.Rows[0]["VERSAOBASE"].ToString();
            }
            catch (Exception ex)
            {
                // The original exception is kept as the inner exception.
                throw new Exception("Erro ao pesquisar a versão da base na conexão informada.", ex);
            }
        }

        /// <summary>
        /// Retorna a versão do aplicativo RM a partir do diretorio de instalação informado.
        /// </summary>
        /// <param name="installationPath">Diretório de instalação.</param>
        /// <returns>Versão do aplicativo RM.</returns>
        public string GetAppVersion(string installationPath)
        {
            var versionFilePath = Path.Combine(installationPath, FileVersion);

            if (!File.Exists(versionFilePath))
            {
                throw new FileNotFoundException("O arquivo de versão RM.Version.dll nãoi foi encontrado no diretório de instalação " + installationPath);
            }

            var versionFile = FileVersionInfo.GetVersionInfo(versionFilePath);
            // ProductVersion may be null when the file has no version resource; IsVersionMatch
            // would then throw on its Length.
            return versionFile.ProductVersion;
        }

        /// <summary>
        /// Indica se a versão do aplicativo informado é compatível com a versão do banco informado.
        /// </summary>
        /// <param name="appVersion">Versão do aplicativo RM.</param>
        /// <param name="dbVersion">Versão do banco do RM</param>
        /// <returns>Retorna true caso a versão principal do aplicativo e do banco do Rm são compatíveis, caso contrário false.</returns>
        public bool IsVersionMatch(string appVersion, string dbVersion)
        {
            CheckRMVersion(appVersion, "Aplicação RM");
            CheckRMVersion(dbVersion, "Banco de Dados");

            // Only the first three numbers are compared, so builds after them are accepted as
            // compatible; "12.1.2506.100" and "12.1.2506.5" match, "12.1.2510.1" does not.
            return string.Join(".", appVersion.Split('.').Take(3)).Equals(string.Join(".", dbVersion.Split('.').Take(3)));
        }

        /// <summary>
        /// Dispara uma exceção caso a versão informada ão esteja no padrão RM.
        /// </summary>
        /// <param name="version">Versão do RM.</param>
        /// <param name="versionFrom">Informação que a versão veio (Banco ou Aplicação).</param>
        private void CheckRMVersion(string version, string versionFrom)
        {
            // A null version throws NullReferenceException here rather than InvalidDataException.
            if (version.Length < MainRMVersionCharCount)
            {
                throw new InvalidDataException("A versão informada " + version + " de " + versionFrom + " não se encontra no padrão RM.");
            }
        }
    }
}
