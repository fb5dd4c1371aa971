/*
 * Provides a GraphQL mutation that sends an email. The sendMail field takes a required message
 * argument. SendMail reads that argument as a MailMessageDto, turns it into a MailMessage by
 * driving the injected factory's builder, and passes the result to the mail dispatcher. The field
 * resolves to a fixed confirmation string once dispatch completes, and this class does not catch
 * exceptions from the factory or the dispatcher.
 */
using AlraLio.Core.Domain.Factories;
using AlraLio.Domain.Mails.Builders;
using AlraLio.Domain.Mails.Services;
using AlraLio.Domain.Mails.ValueObjects;
using AlraLio.Host.Services.Mails.Inputs;
using AlraLio.HostApi.Mails;
using GraphQL;
using GraphQL.Types;
using System;
using System.Threading.Tasks;

namespace AlraLio.Host.Services.Mails
{
    public class MailsMutation : ObjectGraphType
    {
        private readonly IFactory<MailMessage, MailMessageBuilder> _messageFactory;
        private readonly IMailDispatcher _mailsDispatcher;

        /// <summary>
        /// Chains to the private constructor first, so the field is defined before the dependencies
        /// are assigned; the resolver reads them only when a request runs.
        /// </summary>
        public MailsMutation(
            IFactory<MailMessage, MailMessageBuilder> messageFactory,
            IMailDispatcher mailsDispatcher)
            : this()
        {
            this._messageFactory = messageFactory ?? throw new ArgumentNullException(nameof(messageFactory));
            this._mailsDispatcher = mailsDispatcher ?? throw new ArgumentNullException(nameof(mailsDispatcher));
        }

        private MailsMutation()
        {
            base.Description = "Operações em emails";

            // NonNullGraphType makes the message argument mandatory, so GraphQL validation rejects
            // a call without it before SendMail runs.
            this.FieldAsync<StringGraphType>(
                "sendMail",
                "Realizar envio de email",
                new QueryArguments(new QueryArgument<NonNullGraphType<MailMessageInput>> { Name = "message" }),
                async context => await this.SendMail(context));
        }

        private async Task<string> SendMail(IResolveFieldContext<object> context)
        {
            var message = context.GetArgument<MailMessageDto>("message");

            // Content, subject and reply-to are set first, then attachments and the To, Cc and Bcc
            // recipients; each list is skipped when IsNullOrEmpty reports no items.
            MailMessage mailMessage = this._messageFactory.New(builder =>
            {
                builder.WithHtmlContent(message.HtmlContent);
                builder.WithSubject(message.Subject);
                builder.WithReplyTo(message.ReplyTo.Address, message.ReplyTo.DisplayName);

                if (!message.Attachments.IsNullOrEmpty())
                {
                    foreach (var attachment in message.Attachments)
                    {
                        builder.AddAttachment(attachment.DataUri, attachment.Filename);
                    }
                }

                if (!message.To.IsNullOrEmpty())
                {
                    foreach (var to in message.To)
                    {
                        builder.AddTo(to.Address, to.DisplayName);
                    }
                }

                if (!message.Cc.IsNullOrEmpty())
                {
                    foreach (var cc in message.Cc)
                    {
                        builder.AddCc(cc.Address, cc.DisplayName);
                    }
                }

                if (!message.Bcc.IsNullOrEmpty())
                {
                    foreach (var bcc in message.Bcc)
                    {
                        builder.AddBcc(bcc.Address, bcc.DisplayName);
                    }
                }
            });

            // Dispatch is awaited so that a failure propagates out of the resolver instead of
            // returning the success text.
            await _mailsDispatcher.DispatchAsync(mailMessage);

            return "Mensagem enviada com sucesso";
        }
    }
}
