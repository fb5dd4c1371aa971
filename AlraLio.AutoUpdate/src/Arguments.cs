/*
 * Holds the updater's command line: the first argument is the agent's file path and the second is
 * the host's base URL; fewer arguments throw.
 */
namespace AlraLio.AutoUpdate
{
    public class Arguments
    {
        public string LocalAgentPath { get; private set; }
        public string HostUrl { get; private set; }

        private Arguments(string localAgentPath, string hostUrl)
        {
            LocalAgentPath = localAgentPath;
            HostUrl = hostUrl;
        }

        public static Arguments Parse(string[] args)
        {
            return new Arguments(args[0], args[1]);
        }
    }
}
