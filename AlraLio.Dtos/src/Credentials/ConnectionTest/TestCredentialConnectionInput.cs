/*
 * Asks for one stored credential, identified by its id, to be tested on the named server.
 */
namespace AlraLio.Dtos.Credentials.ConnectionTest
{
    public class TestCredentialConnectionInput
    {
        public long CredentialId { get; set; }
        public string ServerName { get; set; }
    }
}
