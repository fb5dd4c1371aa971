/*
 * Holds the host GraphQL address; the client appends graphql when it is missing.
 */
namespace AlraLio.HostApi.Client
{
    public class AlraLioHostApiOptions
    {
        public string Endpoint { get; set; }
    }
}
