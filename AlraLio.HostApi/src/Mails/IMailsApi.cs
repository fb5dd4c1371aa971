/*
 * Async contract that sends one MailMessageDto and returns no result.
 */
using System.Threading.Tasks;

namespace AlraLio.HostApi.Mails
{
    public interface IMailsApi
    {
        Task SendAsync(MailMessageDto message);
    }
}
