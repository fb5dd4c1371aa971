/*
 * Sends a mail message to the host through a GraphQL mutation that selects no result fields.
 */
using System;
using System.Threading.Tasks;
using AlraLio.Engine.GraphQL;
using AlraLio.HostApi.Mails;

namespace AlraLio.HostApi.Client.Mails
{
    public class MailsApi : IMailsApi
    {
        private readonly IGraphQLRequestHandler _requests;

        public MailsApi(IGraphQLRequestHandler requests)
        {
            if (requests == null) throw new ArgumentNullException(nameof(requests));
            _requests = requests;
        }

        /// <summary>
        /// The response is not read, so the task only reports completion or the handler's failure;
        /// a null message throws before any request is made.
        /// </summary>
        public async Task SendAsync(MailMessageDto message)
        {
            if (message == null) throw new ArgumentNullException(nameof(message));

            var query =
                @"mutation ($message: MailMessageInput!) {
	                mails {
		                sendMail (message: $message)
	                }
                }";

            var mailMessage = message.ToDynamic();

            await _requests.RequestAsync(query, new { message = (object)mailMessage });
        }
    }
}
