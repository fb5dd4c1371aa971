/*
 * Holds success, failure and not-executed counts for a set of executions, set through the
 * constructor and still publicly settable.
 */
namespace AlraLio.Domain.Dashboards.Services.Results
{
    public class ExecutionsResult
    {
        public int Success { get; set; }

        public int Failed { get; set; }
        
        public int NotExecuted { get; set; }

        public ExecutionsResult(int success, int failed, int notExecuted)
        {
            Success = success;
            Failed = failed;
            NotExecuted = notExecuted;
        }
    }
}
