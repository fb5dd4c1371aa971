/*
 * Input for running a test plan on a named server, with a version, a code coverage flag and
 * activity types to skip.
 */
using System.Collections.Generic;

namespace AlraLio.Common.Contracts.Dtos
{
    public class ExecutionParametersDto
    {
        public int TestPlanId { get; set; }
        public string ServerName { get; set; }
        public ParametersDto Parameters { get; set; }
    }

    public class ParametersDto
    {
        public string Version { get; set; }
        public bool WithCodeCoverage { get; set; }
        public IEnumerable<ActivityTypeDto> ActivityTypesToIgnore { get; set; }
    }
}
