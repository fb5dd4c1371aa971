/*
 * Abstracts creation of the SmtpClient that SmtpMailDispatcher disposes after each send.
 */
using System.Net.Mail;

namespace AlraLio.Providers.Smtp
{
    public interface ISmtpClientFactory
    {
        SmtpClient Create();
    }
}
