/*
 * Settings for the SMTP client factory and the dispatcher: server connection, login, and the
 * sender of every mail.
 */
using AlraLio.Domain.Mails.ValueObjects;

namespace AlraLio.Providers.Smtp
{
    public class SmtpOptions
    {
        public MailAddress From { get; set; }

        public int Port { get; set; }

        public string Host { get; set; }

        public string Username { get; set; }

        public string Password { get; set; }

        public string Domain { get; set; }

        /// <summary>
        /// SSL stays on unless configuration turns it off.
        /// </summary>
        public bool EnableSsl { get; set; } = true;
    }
}
