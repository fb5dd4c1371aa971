/*
 * Settings for creating a database alias: alias name, database type and provider, database name,
 * server and credentials, the target file, whether to run the service, and enable flags with
 * polling intervals for the job server, chart alerts, chart history and the RSS mail reader.
 */
namespace AlraLio.Engine.Rm
{
    public interface ICreateAliasInput
    {
        string Alias { get; set; }
        string DbType { get; set; }
        string DbProvider { get; set; }
        string DbName { get; set; }
        string FilePath { get; set; }
        string DbServer { get; set; }
        string Username { get; set; }
        string Password { get; set; }
        bool RunService { get; set; }
        bool JobServerEnabled { get; set; }
        /// <summary>
        /// The job-server options also include a thread limit, a local-only flag and a process-pool
        /// flag.
        /// </summary>
        int JobServerMaxThreads { get; set; }
        bool JobServerLocalOnly { get; set; }
        int JobServerPollingInterval { get; set; }
        bool ChartAlertEnabled { get; set; }
        int ChartAlertPollingInterval { get; set; }
        bool ChartHistoryEnabled { get; set; }
        int ChartHistoryPollingInterval { get; set; }
        bool RSSReaderMailEnabled { get; set; }
        int RSSReaderMailPollingInterval { get; set; }
        bool JobServerProcessPoolEnabled { get; set; }
    }
}
