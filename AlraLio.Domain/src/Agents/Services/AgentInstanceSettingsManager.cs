/*
 * Rewrites the agent package zip so that the agent's appsettings.json carries the host's
 * configured Endpoint under HostAddress. Sync runs the steps in a fixed order: it reads and
 * validates the Endpoint setting, then extracts the zip into a fresh temporary directory. Next it
 * makes sure appsettings.json exists, sets the key, zips the directory back over the original
 * package and deletes the temporary directory. Each step depends on the file produced by the step
 * before it.
 */
using Microsoft.Extensions.Configuration;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text.Json;
using System.Text.Json.Serialization;
using AlraLio.Abstractions.IO;
using AlraLio.Domain.Agents.ValueObjects;


namespace AlraLio.Domain.Agents.Services
{
    public class AgentInstanceSettingsManager : IAgentInstanceSettingsManager
    {

        public const string ENDPOINT_ADDRESS_KEY = "Endpoint";
        public const string AGENT_APP_SETTINGS_HOST_ADDRESS_KEY = "HostAddress";

        public const string AGENT_TEMP_ZIP_NAME = "agent.zip";
        public const string AGENT_APP_SETTINGS_FILE_NAME = "appsettings.json";
        public const string AGENT_TEMP_DIRECTORY_NAME = "SyncAgentSettings";

        public const string EMPTY_JSON_CONTENT = "{}";


        private readonly IConfiguration _configuration;

        public AgentInstanceSettingsManager(IConfiguration configuration)
        {
            _configuration = configuration ?? throw new ArgumentNullException(nameof(configuration));
        }
        /// <summary>
        /// Opens the packaged agent zip, writes the host Endpoint into its appsettings.json as
        /// HostAddress, and packs it again; any failure is swallowed, so the Host starts without an Agent
        /// package (no AgentFiles) as with one.
        /// </summary>
        public void Sync()
        {
            // GetEndpointAddress runs first, so a missing or invalid Endpoint throws before
            // anything is extracted or written.
            try
            {
                // file paths
                var endpointAddress = GetEndpointAddress();
                var agentTempDirPath = CreateAgentTempDirectoryPath();
                var agentAppSettingsFilePath = GetAgentAppSettingsFilePath(agentTempDirPath);


                ExtractAgentToTemp(agentTempDirPath);
                EnsureAgentAppSettingsExists(agentAppSettingsFilePath);
                
                InternalSyncAgentSettings(endpointAddress, agentAppSettingsFilePath);

                ReplaceOldAgentZip(agentTempDirPath);

                ClearTempDirectory(agentTempDirPath);

            }
            catch (Exception)
            {
                //eat it.
            }
        }

        /// <summary>
        /// Checks run in order: missing key, then blank value, then WebPath.IsValid. Each check
        /// throws InvalidOperationException with its own message, and the raw value is returned
        /// unchanged.
        /// </summary>
        private string GetEndpointAddress()
        {
            var endpointSection = _configuration.GetSection(ENDPOINT_ADDRESS_KEY);

            if (!endpointSection.Exists())
            {
                throw new InvalidOperationException("A tag Endpoint não está preenchida nas configurações do Host.");
            }

            if (string.IsNullOrWhiteSpace(endpointSection.Value))
            {
                throw new InvalidOperationException("A tag Endpoint está vazia ou inválida.");
            }

            if (!WebPath.IsValid(endpointSection.Value))
            {
                throw new InvalidOperationException("A valor da tag Endpoint não é uma Url válida. Deve estar no formato: {http ou https}://{seu_host}:{porta}. Ex: http://meu_host_valrelin_automacao:6060");
            }

            return endpointSection.Value;
        }

        private string CreateAgentTempDirectoryPath()
        {
            return AlraLioDirectory.TempRandom(AGENT_TEMP_DIRECTORY_NAME);
        }

        /// <summary>
        /// ExtractToDirectory throws if the package is missing at AgentFiles.AgentZipFilePath or if
        /// an extracted file already exists in the target directory.
        /// </summary>
        private void ExtractAgentToTemp(string agentTempDirectoryPath)
        {
            ZipFile.ExtractToDirectory(AgentFiles.AgentZipFilePath, agentTempDirectoryPath);
        }

        private string GetAgentAppSettingsFilePath(string agentDirectoryPath) {

            return Path.Combine(agentDirectoryPath, AGENT_APP_SETTINGS_FILE_NAME);
        }

        /// <summary>
        /// A package without appsettings.json gets "{}" so that the read that follows deserializes
        /// an empty dictionary instead of failing on a missing file.
        /// </summary>
        private void EnsureAgentAppSettingsExists(string agentAppSettingsFilePath)
        {
            if (!File.Exists(agentAppSettingsFilePath))
            {
                File.WriteAllText(agentAppSettingsFilePath, EMPTY_JSON_CONTENT);
            }
        }

        /// <summary>
        /// Every other key in the file is kept; only HostAddress is added or overwritten.
        /// </summary>
        private void InternalSyncAgentSettings(string endpointAddress, string agentAppSettingsFilePath)
        {

            var appSettings = GetAgentAppSettingsKeys(agentAppSettingsFilePath);


            // add/update endpoint address
            appSettings[AGENT_APP_SETTINGS_HOST_ADDRESS_KEY] = endpointAddress;



            SaveAgentAppSettings(appSettings, agentAppSettingsFilePath);

        }

        /// <summary>
        /// Reads top-level keys only: nested sections become JsonElement values and are written
        /// back as they were. A file whose whole content is the JSON null deserializes to null, and
        /// the indexer in the caller then throws.
        /// </summary>
        private Dictionary<string, object> GetAgentAppSettingsKeys(string agentAppSettingsFilePath) {

            var fileContents = File.ReadAllText(agentAppSettingsFilePath);

            return JsonSerializer.Deserialize<Dictionary<string, object>>(fileContents, (JsonSerializerOptions)null);

        }

        /// <summary>
        /// Rewrites the whole file with indented JSON.
        /// </summary>
        private void SaveAgentAppSettings(Dictionary<string, object> appSettings, string agentAppSettingsFilePath) {
            var options = new JsonSerializerOptions { WriteIndented = true };
            var fileContents = JsonSerializer.Serialize(appSettings, options);

            File.WriteAllText(agentAppSettingsFilePath, fileContents);
        }

        private void ReplaceOldAgentZip(string agentTempDirectoryPath)
        {
            // The new zip is written to a separate file first; the old one is replaced only once
            // the new zip exists.
            var newZipFilePath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            ZipFile.CreateFromDirectory(agentTempDirectoryPath, newZipFilePath);
            File.Move(newZipFilePath, AgentFiles.AgentZipFilePath, true);
        }
        /// <summary>
        /// Deletes the extracted tree recursively; this runs last, after the repacked zip has been
        /// moved into place.
        /// </summary>
        private void ClearTempDirectory(string agentTempDirectoryPath)
        {
            Directory.Delete(agentTempDirectoryPath, true);
        }
    }
}
