/*
 * Sends a single MailMessage; callers await the returned Task.
 */
using System.Threading.Tasks;
using AlraLio.Domain.Mails.ValueObjects;

namespace AlraLio.Domain.Mails.Services
{
    public interface IMailDispatcher
    {
        Task DispatchAsync(MailMessage mail);
    }
}
