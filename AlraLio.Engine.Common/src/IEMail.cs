/*
 * Declares an engine that sends e-mail through ten SendEmail overloads. Every overload takes a
 * sender name, sender address, recipients, title and body. Each overload then adds some
 * combination of cc, cco, attachments and a signature, always kept in that relative order.
 */
using System.Collections.Generic;
using AlraLio.Core.Contracts;

namespace AlraLio.Engine.Common
{
	public interface IEMail : IAlraLioEngine
    {
        //Sin Cc, sin Cco, sin signature, sin attachments
        void SendEmail(string senderName, string senderEmail, IEnumerable<string> sendTo, string title, string body);

        void SendEmail(string senderName, string senderEmail, IEnumerable<string> sendTo, string title, string body,
            string signature);

        /// <summary>
        /// Attachment contents and their names arrive as two separate sequences rather than as
        /// pairs.
        /// </summary>
        void SendEmail(string senderName, string senderEmail, IEnumerable<string> sendTo, string title, string body,
            IEnumerable<byte[]> attachments, IEnumerable<string> attachmentName);

        void SendEmail(string senderName, string senderEmail, IEnumerable<string> sendTo, string title, string body,
            IEnumerable<byte[]> attachments, IEnumerable<string> attachmentName, string signature);

        //Sin Cco, sin signature, sin attachments
        void SendEmail(string senderName, string senderEmail, IEnumerable<string> sendTo, string title, string body,
            IEnumerable<string> cc);
        /// <summary>
        /// Each overload without a signature has a twin that takes one more string, signature, as
        /// its last argument.
        /// </summary>
        void SendEmail(string senderName, string senderEmail, IEnumerable<string> sendTo, string title, string body,
            IEnumerable<string> cc, string signature);

        //Sin signature, sin attachments
        void SendEmail(string senderName, string senderEmail, IEnumerable<string> sendTo, string title, string body, 
            IEnumerable<string> cc, IEnumerable<string> cco);

        void SendEmail(string senderName, string senderEmail, IEnumerable<string> sendTo, string title, string body, 
            IEnumerable<string> cc, IEnumerable<string> cco, string signature);

        //Sin signature
        void SendEmail(string senderName, string senderEmail, IEnumerable<string> sendTo, string title, string body,
            IEnumerable<string> cc, IEnumerable<string> cco,
            IEnumerable<byte[]> attachments, IEnumerable<string> attachmentName);

        //Todos completos
        void SendEmail(string senderName, string senderEmail, IEnumerable<string> sendTo, string title, string body,
            IEnumerable<string> cc, IEnumerable<string> cco,
            IEnumerable<byte[]> attachments, IEnumerable<string> attachmentName, string signature);
    }
}
