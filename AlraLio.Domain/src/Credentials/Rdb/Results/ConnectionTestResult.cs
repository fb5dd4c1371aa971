/*
 * Outcome of a connection test: a user-facing message plus the raw exception text, which is empty
 * on success.
 */
namespace AlraLio.Domain.Credentials.Rdb.Results
{
    public class ConnectionTestResult
    {
        public bool Success { get; set; }
        public string FriendlyMessage { get; set; }
        public string OriginalMessage { get; set; }
    }
}
