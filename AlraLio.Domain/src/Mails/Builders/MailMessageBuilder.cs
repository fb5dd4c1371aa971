/*
 * Fluent builder that fills a MailMessage step by step and lists MailMessageValidation in its
 * Validations. The setters replace the subject, the HTML content and the reply-to address. The Add
 * methods create the To, Cc, Bcc and attachment lists on first use and append to them, so repeated
 * calls accumulate. Every method returns the builder for chaining.
 */
using AlraLio.Core.Domain.Builders;
using AlraLio.Core.Domain.Validation;
using AlraLio.Domain.Mails.ValueObjects;
using AlraLio.Domain.Mails.Validations;

namespace AlraLio.Domain.Mails.Builders
{
    public class MailMessageBuilder : Builder<MailMessage>
    {
        public MailMessageBuilder(IBuilderServices builderServices) : base(builderServices)
        {
        }

        /// <summary>
        /// A new collection is built on every read of this property, and it lists validation types
        /// rather than instances.
        /// </summary>
        protected override ValidationCollection<MailMessage> Validations 
        {
            get
            {
                var validationTypes = new ValidationCollection<MailMessage>();

                validationTypes.Types = new[]
                {
                    typeof(MailMessageValidation)
                };

                return validationTypes;
            }
        }

        public MailMessageBuilder WithSubject(string subject)
        {
            Instance.Subject = subject;

            return this;
        }

        public MailMessageBuilder WithHtmlContent(string htmlContent)
        {
            Instance.HtmlContent = htmlContent;

            return this;
        }

        /// <summary>
        /// Calling this again replaces the previous reply-to address instead of adding a second
        /// one.
        /// </summary>
        public MailMessageBuilder WithReplyTo(string address, string displayName)
        {
            Instance.ReplyTo = new MailAddress(address, displayName);

            return this;
        }

        /// <summary>
        /// The list is created only here, so a message with no recipients keeps To null;
        /// MailMessageValidation treats null and empty alike.
        /// </summary>
        public MailMessageBuilder AddTo(string address, string displayName)
        {
            if (Instance.To == null)
            {
                Instance.To = new System.Collections.Generic.List<MailAddress>();
            }

            Instance.To.Add(new MailAddress(address, displayName));

            return this;
        }

        public MailMessageBuilder AddCc(string address, string displayName)
        {
            if (Instance.Cc == null)
            {
                Instance.Cc = new System.Collections.Generic.List<MailAddress>();
            }

            Instance.Cc.Add(new MailAddress(address, displayName));

            return this;
        }

        public MailMessageBuilder AddBcc(string address, string displayName)
        {
            if (Instance.Bcc == null)
            {
                Instance.Bcc = new System.Collections.Generic.List<MailAddress>();
            }

            Instance.Bcc.Add(new MailAddress(address, displayName));

            return this;
        }

        /// <summary>
        /// Takes the attachment as a data URI plus a file name; this method does not check either
        /// value.
        /// </summary>
        public MailMessageBuilder AddAttachment(string dataUri, string fileName)
        {
            if (Instance.Attachments == null)
            {
                Instance.Attachments = new System.Collections.Generic.List<MailAttachment>();
            }

            Instance.Attachments.Add(new MailAttachment(dataUri, fileName));

            return this;
        }
    }
}
