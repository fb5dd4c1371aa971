/*
 * Result of a credential connection test: a success flag, a user-facing message, and the raw
 * underlying message.
 */
namespace AlraLio.Dtos.Credentials.ConnectionTest
{
    public class CredentialConnectionTestResultDto
    {
        public bool Success { get; set; }
        public string FriendlyMessage { get; set; }
        public string OriginalMessage { get; set; }
    }
}
