/*
 * Converts the domain mail address value object into a System.Net.Mail address, keeping both
 * address and display name.
 */
using System.Net.Mail;
using CoreMailAdress = AlraLio.Domain.Mails.ValueObjects.MailAddress;

namespace AlraLio.Providers.Smtp.Mails
{
    public static class MailAddressExtensions
    {
        public static MailAddress ToNetMailAddress(this CoreMailAdress mailAddress)
        {
            return new MailAddress(mailAddress.Address, mailAddress.DisplayName);
        }
    }
}
