/*
 * Declares the asynchronous contract for handing an outgoing mail message off for delivery.
 */
using System.Threading.Tasks;

namespace AlraLio.Engine.Mails
{
    public interface IMailDeliveryService
    {
        Task SendAsync(ISendMailInput input);
    }
}
