/*
 * Server, database, file path and login details handed to ISmoManagerEngine.InitServer.
 */
namespace AlraLio.Engine.Common
{
    public class SmoParameters
    {
        public string ServerName { get; set; }

        public string DatabaseName { get; set; }

        public string FilePath { get; set; }

        public string User { get; set; }

        public string Password { get; set; }
    }
}
