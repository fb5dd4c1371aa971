/*
 * Holds the credentials a process or service is started under, and converts the password for APIs
 * that need a SecureString. The constructor rejects a null or empty username, domain or password,
 * so every instance carries all three values, and none of them can change after construction.
 */
using System;
using System.Security;

namespace AlraLio.Engine.Applications
{
    public interface IApplicationLoginInput
    {
        string Domain { get; }
        string Password { get; }
        string Username { get; }

        SecureString GetSecurePassword();
    }

    public class ApplicationLoginInput : IApplicationLoginInput
    {
        public ApplicationLoginInput(string username, string domain, string password)
        {
            if (string.IsNullOrEmpty(username)) throw new System.ArgumentException(nameof(username));
            if (string.IsNullOrEmpty(domain)) throw new System.ArgumentException(nameof(domain));
            if (string.IsNullOrEmpty(password)) throw new System.ArgumentException(nameof(password));

            Username = username ?? throw new ArgumentNullException(nameof(username));
            Domain = domain ?? throw new ArgumentNullException(nameof(domain));
            Password = password ?? throw new ArgumentNullException(nameof(password));
        }

        public string Username { get; private set; }

        public string Domain { get; private set; }

        public string Password { get; private set; }

        /// <summary>
        /// Builds a new SecureString on every call by copying the stored plain password character
        /// by character. Disposing the returned object is up to the caller.
        /// </summary>
        public SecureString GetSecurePassword()
        {
            var securePassword = new SecureString();
            foreach (var ch in Password.ToCharArray())
            {
                securePassword.AppendChar(ch);
            }
            return securePassword;
        }
    }
}
