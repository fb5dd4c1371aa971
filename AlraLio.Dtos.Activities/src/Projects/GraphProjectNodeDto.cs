/*
 * A graph node that refers to an activity by id, keeps its activity and UI parameters as JSON
 * strings, and has an ignore-result flag.
 */
using System;

namespace AlraLio.Dtos.Activities.Projects
{
    public class GraphProjectNodeDto
    {
        public Guid Uid { get; set; }

        public long ActivityId { get; set; }

        public string ActivityParametersJson { get; set; }

        public string UiParametersJson { get; set; }

        public bool IgnoreResult { get; set; }
    }
}
