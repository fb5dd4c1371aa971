/*
 * Builds SmtpClient instances from SmtpOptions, returning a new client on every Create call. Host,
 * port and SSL come straight from the options. Default credentials are always turned off in favour
 * of a NetworkCredential made from the configured user name and password. The domain is added only
 * when one is set.
 */
using Microsoft.Extensions.Options;
using System;
using System.Net;
using System.Net.Mail;

namespace AlraLio.Providers.Smtp
{
    public class SmtpClientFactory : ISmtpClientFactory
    {
        private readonly SmtpOptions _options;

        public SmtpClientFactory(SmtpOptions options)
        {
            _options = options
                ?? throw new ArgumentNullException("options");
        }

        public SmtpClientFactory(IOptions<SmtpOptions> options)
            : this(options.Value)
        {
        }

        public SmtpClient Create()
        {
            return new SmtpClient
            {
                Host = _options.Host,
                Port = _options.Port,
                UseDefaultCredentials = false,
                Credentials = GetNetworkCredential(),
                EnableSsl = _options.EnableSsl
            };
        }

        private NetworkCredential GetNetworkCredential()
        {
            // A whitespace-only Domain counts as unset, so a value like "  " gives the
            // two-argument credential.
            if (!string.IsNullOrWhiteSpace(_options.Domain))
            {
                return new NetworkCredential(_options.Username, _options.Password, _options.Domain);
            }
            else
            {
                return new NetworkCredential(_options.Username, _options.Password);
            }
        }
    }
}
