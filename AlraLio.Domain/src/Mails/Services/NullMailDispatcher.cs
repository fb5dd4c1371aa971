/*
 * Mail dispatcher that discards every message and returns an already completed task, so callers
 * can await it without anything being sent.
 */
using System.Threading.Tasks;
using AlraLio.Abstractions.Patterns;
using AlraLio.Domain.Mails.ValueObjects;

namespace AlraLio.Domain.Mails.Services
{
    public class NullMailDispatcher : Singleton<NullMailDispatcher>, IMailDispatcher
    {
        public NullMailDispatcher() {}

        public Task DispatchAsync(MailMessage mail)
        {
            return Task.FromResult(true);
        }
    }
}
