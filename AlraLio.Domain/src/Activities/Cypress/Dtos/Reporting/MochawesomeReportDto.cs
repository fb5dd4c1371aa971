/*
 * JSON shapes for a Mochawesome test report, mapped by Newtonsoft property names. A report has
 * stats and results; each result and each suite can hold both tests and nested suites, so reading
 * every test means recursing through Suites. List properties start empty, so a report that omits
 * them still yields empty lists, while an explicit JSON null still sets them to null.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace AlraLio.Domain.Activities.Cypress.Dtos.Reporting
{
    public class MochawesomeReportDto
    {
        [JsonProperty("stats")]
        public MochawesomeStatsDto Stats { get; set; }

        [JsonProperty("results")]
        public List<MochawesomeResultDto> Results { get; set; } = new List<MochawesomeResultDto>();
    }

    public class MochawesomeResultDto
    {
        [JsonProperty("title")]
        public string Title { get; set; }

        [JsonProperty("fullFile")]
        public string FullFile { get; set; }

        [JsonProperty("suites")]
        public List<MochawesomeSuiteDto> Suites { get; set; } = new List<MochawesomeSuiteDto>();

        [JsonProperty("tests")]
        public List<MochawesomeTestDto> Tests { get; set; } = new List<MochawesomeTestDto>();
    }

    public class MochawesomeStatsDto
    {
        [JsonProperty("suites")]
        public int Suites { get; set; }

        [JsonProperty("tests")]
        public int Tests { get; set; }

        [JsonProperty("passes")]
        public int Passes { get; set; }

        [JsonProperty("pending")]
        public int Pending { get; set; }

        [JsonProperty("failures")]
        public int Failures { get; set; }
    }

    public class MochawesomeSuiteDto
    {
        [JsonProperty("title")]
        public string Title { get; set; }

        [JsonProperty("fullFile")]
        public string FullFile { get; set; }

        [JsonProperty("tests")]
        public List<MochawesomeTestDto> Tests { get; set; } = new List<MochawesomeTestDto>();

        /// <summary>
        /// Suites nest recursively, to whatever depth the JSON has.
        /// </summary>
        [JsonProperty("suites")]
        public List<MochawesomeSuiteDto> Suites { get; set; } = new List<MochawesomeSuiteDto>();
    }

    public class MochawesomeTestDto
    {
        [JsonProperty("title")]
        public string Title { get; set; }

        [JsonProperty("fullTitle")]
        public string FullTitle { get; set; }

        /// <summary>
        /// Holds the raw state string, which IsFailed compares exactly and case-sensitively.
        /// </summary>
        [JsonProperty("state")]
        public string State { get; set; }

        [JsonProperty("duration")]
        public int? Duration { get; set; }

        [JsonProperty("err")]
        public MochawesomeTestErrorDto Err { get; set; }

        /// <summary>
        /// Any other state, including null or a different casing, counts as not failed.
        /// </summary>
        public bool IsFailed => State == "failed";
    }

    public class MochawesomeTestErrorDto
    {
        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("stack")]
        public string Stack { get; set; }
    }
}
