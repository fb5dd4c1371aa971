/*
 * Reads four app settings, a user domain, email, password and API host name, from the application
 * configuration through ConfigurationManager; the public constants are the keys looked up.
 */
using System.Configuration;

namespace AlraLio.Core.Common.Credentials
{
    public class EngCrendentials
    {
        public const string USER_DOMAIN = "engUserDomain";
        public const string USER_EMAIL_KEY = "engUserEmail";
        public const string USER_PASSWORD_KEY = "engUserPassword";
        public const string API_HOSTNAME_KEY = "engApiHostname"; 

        /// <summary>
        /// Values are read once here, and a key absent from configuration leaves its property null.
        /// </summary>
        public EngCrendentials()
        {
            this.UserDomain = ConfigurationManager.AppSettings[USER_DOMAIN];
            this.UserEmail = ConfigurationManager.AppSettings[USER_EMAIL_KEY];
            this.UserPassword = ConfigurationManager.AppSettings[USER_PASSWORD_KEY];
            this.ApiHostname = ConfigurationManager.AppSettings[API_HOSTNAME_KEY];
        }

        public string UserDomain { get; private set; }
        public string UserEmail { get; private set; }
        public string UserPassword { get; private set; }
        public string ApiHostname { get; private set; }
    }
}
