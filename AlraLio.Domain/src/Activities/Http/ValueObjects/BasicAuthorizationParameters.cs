/*
 * Builds the value of a basic authentication header from a username and password, and copies that
 * pair when cloned.
 */
using System;
using System.Text;

namespace AlraLio.Domain.Activities.Http.ValueObjects
{
    /// <summary>
    /// HTTP basic authentication: "Basic " and the Base64 of "username:password" in UTF-8.
    /// </summary>
    public class BasicAuthorizationParameters : AuthorizationParameters
    {
        public BasicAuthorizationParameters(string username, string password)
        {
            Username = username;
            Password = password;
        }

        public string Username { get; set; }
        public string Password { get; set; }

        /// <summary>
        /// Null parts interpolate as empty text: username "a" with a null password encodes the
        /// bytes of "a:", giving "Basic YTo=".
        /// </summary>
        public override string GetAuthoririzationHeader() =>
            "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes($"{Username}:{Password}"));

        /// <summary>
        /// The clone holds the same two strings, and setting its properties later leaves the
        /// original unchanged.
        /// </summary>
        public override AuthorizationParameters Clone() => new BasicAuthorizationParameters(Username, Password);
    }
}
