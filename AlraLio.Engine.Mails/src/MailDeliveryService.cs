/*
 * Sends mail by giving a MailMessageDto to the host API's mail service, first building one from
 * the input if it is some other ISendMailInput implementation.
 */
using System;
using System.Threading.Tasks;
using AlraLio.HostApi;
using AlraLio.HostApi.Mails;

namespace AlraLio.Engine.Mails
{
    public class MailDeliveryService : IMailDeliveryService
    {
        private readonly IAlraLioHostApi _api;

        public MailDeliveryService(IAlraLioHostApi api)
        {
            // Rejects a null host API here, so SendAsync can use it without a check.
            _api = api ?? throw new ArgumentNullException(nameof(api));
        }

        public async Task SendAsync(ISendMailInput input)
        {
            // Inputs that already are a MailMessageDto, such as SendMailInput, are passed through
            // unchanged.
            if (input is MailMessageDto dto)
                await _api.Mails.SendAsync(dto);

            else
            {
                // Builds the dto field by field from the interface properties.
                var d = new MailMessageDto()
                {
                    Attachments = input.Attachments,
                    Bcc = input.Bcc,
                    Cc = input.Cc,
                    HtmlContent = input.HtmlContent,
                    ReplyTo = input.ReplyTo,
                    Subject = input.Subject,
                    To = input.To
                };

                await _api.Mails.SendAsync(d);
            }
        }
    }
}
