/*
 * Defines the command-line contract with the report generator. For each value it gives a flag
 * name, a display name used in parser error messages and any split character, along with a class
 * that holds the parsed values. Each argument has the form key=value, e.g.
 * --report-file-path=/tmp/r.pdf.
 */
using System.Collections.Generic;

namespace AlraLio.Domain.Reports.Parameters
{
    public class ReportGeneratorParameters
    {
        public const string FETCH_GRAPH_PROJECTS_API_URL_PARAMETER_KEY = "--fetch-graph-projects-api-url";
        public const string FETCH_GRAPH_PROJECTS_API_URL_PARAMETER_DISPLAY_NAME = "Url da api de buscar os dados dos projetos";

        public const string PLAYBACK_LOG_URL_TEMPLATE_PARAMETER_KEY = "--playback-log-url-template";
        public const string PLAYBACK_LOG_URL_TEMPLATE_PARAMETER_DISPLAY_NAME = "Template da url de logs";
        /// <summary>
        /// This placeholder matches the one that ReportGeneratorApplicationRunner puts at the end
        /// of the playback log URL.
        /// </summary>
        public const string PLAYBACK_LOG_URL_TEMPLATE_REPLACE_KEY = "{playbackLogId}";

        public const string AUTH_TOKEN_PARAMETER_KEY = "--auth-token";
        public const string AUTH_TOKEN_PARAMETER_DISPLAY_NAME = "Token de autenticação";

        public const string REPORT_FILE_PATH_PARAMETER_KEY = "--report-file-path";
        public const string REPORT_FILE_PATH_PARAMETER_DISPLAY_NAME = "Caminho para a geração do relatório";

        public const string GRAPH_PROJECTS_IDS_PARAMETER_KEY = "--graph-projects-ids";
        public const string GRAPH_PROJECTS_IDS_PARAMETER_DISPLAY_NAME = "Ids dos projetos a serem exportados";
        /// <summary>
        /// Project ids arrive as a single comma-joined value, e.g. --graph-projects-ids=3,7,12.
        /// </summary>
        public const char GRAPH_PROJECTS_IDS_SPLIT_CHARACTER = ',';
        
        public const string REQUESTED_BY_USER_DISPLAY_NAME_PARAMETER_KEY = "--requested-by-user-display-name";
        public const string REQUESTED_BY_USER_DISPLAY_NAME_PARAMETER_DISPLAY_NAME = "Nome do usuário que solicitou o relatório";
        
        public const string FILTERS_DISPLAY_NAME_PARAMETER_KEY = "--filters-display-name";
        public const string FILTERS_DISPLAY_NAME_PARAMETER_DISPLAY_NAME = "Filtros aplicados";

        /// <summary>
        /// This separates a flag from its value; the parser splits only at its first occurrence.
        /// </summary>
        public const char PARAMETERS_SPLIT_CHARACTER = '=';

        public string FetchGraphProjectsApiUrl { get; set; }
        public string PlaybackLogUrlTemplate { get; set; }
        public string AuthToken { get; set; }
        public IEnumerable<long> GraphProjectsIds { get; set; }
        public string ReportFilePath { get; set; }
        /// <summary>
        /// It is filled from --requested-by-user-display-name, although the property name is
        /// shorter.
        /// </summary>
        public string RequestByUserDisplayName { get; set; }
        public string FiltersDisplayName { get; set; }
    }
}
