/*
 * Mails the outcome of a report run through IMailDispatcher. SendReportToTargetEmails chooses a
 * path from the DTO. On success, the generated file is attached as a PDF under a fixed greeting.
 * On failure, the error text is appended to a fixed failure message. Each recipient string is used
 * as both address and display name, and every mail has the same subject.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using AlraLio.Abstractions.IO;
using AlraLio.Domain.Mails.Services;
using AlraLio.Domain.Mails.ValueObjects;
using AlraLio.Domain.Reports.Dtos;

namespace AlraLio.Domain.Reports.Generators
{
    public class ReportGeneratorMailDispatcher : IReportGeneratorMailDispatcher
    {
        private readonly IMailDispatcher _mailDispatcher;

        public ReportGeneratorMailDispatcher(IMailDispatcher mailDispatcher)
        {
            _mailDispatcher = mailDispatcher ?? throw new ArgumentNullException(nameof(mailDispatcher));
        }

        public async Task SendReportToTargetEmails(ReportOutputDto reportOutput, IEnumerable<string> sendTo)
        {
            // The choice rests only on WasSucceed, which means an empty ErrorMessage.
            if (reportOutput.WasSucceed)
            {
                await SendSucceedMailMessage(reportOutput.FilePath, sendTo);
            }
            else
            {
                await SendFailedMailMessage(sendTo, reportOutput.ErrorMessage);
            }
        }

        private async Task SendSucceedMailMessage(string filePath, IEnumerable<string> sendTo)
        {
            // The file stream stays open through DispatchAsync and is disposed when the method
            // returns, after the mail has been sent.
            using var reportFileStream = new FileStream(filePath, FileMode.Open);

            var fileName = Path.GetFileName(filePath);
            // The MIME type is always that of .pdf, whatever the file's extension; the attachment
            // keeps the file's own name.
            var mailAttachment = new MailAttachment(reportFileStream, MimeTypeMap.GetMimeType(".pdf"), fileName);

            await _mailDispatcher.DispatchAsync(new MailMessage
            {
                To = GetMailAddresses(sendTo),
                Attachments = new List<MailAttachment>() { mailAttachment },
                Subject = GetMailSubject(),
                HtmlContent = GetSucceedReportMailMessage()
            });
        }

        private string GetSucceedReportMailMessage()
        {
            var mailMessage = new StringBuilder();

            // The <br/> tag makes the visible break in HTML; AppendLine only adds a newline to the
            // source text.
            mailMessage.Append("Prezado Cliente, <br/>");
            mailMessage.AppendLine();
            mailMessage.AppendLine("Segue anexo o relatório detalhado da execução dos seus cenários de testes automatizados.");

            return mailMessage.ToString();
        }

        /// <summary>
        /// This method is public and is also called directly by ReportGeneratorService when
        /// generation throws, with the exception message as errorMessage.
        /// </summary>
        public async Task SendFailedMailMessage(IEnumerable<string> sendTo, string errorMessage)
        {
            await _mailDispatcher.DispatchAsync(new MailMessage
            {
                To = GetMailAddresses(sendTo),
                Subject = GetMailSubject(),
                HtmlContent = GetFailedReportMailMessage(errorMessage)
            });
        }

        private string GetFailedReportMailMessage(string errorMessage)
        {
            var mailMessage = new StringBuilder();

            mailMessage.Append("Prezado Cliente, <br/>");
            mailMessage.AppendLine();
            mailMessage.AppendLine("Não foi possível gerar um relatório com os filtros selecionados. <br/>");
            mailMessage.AppendLine("Tente exportar o relatório novamente e, caso o erro persista, entre em contato com a VALRELIN. <br/> <br/> <br/>");
            // The raw error text goes last, after the fixed explanation and three HTML breaks.
            mailMessage.AppendLine(errorMessage);

            return mailMessage.ToString();
        }

        private static List<MailAddress> GetMailAddresses(IEnumerable<string> sendTo)
        {
            // Each string becomes a MailAddress with that same string as its name; an empty sendTo
            // gives an empty recipient list.
            return sendTo.Select(address => new MailAddress(address, address)).ToList();
        }

        private static string GetMailSubject()
        {
            return $"AlraLio - Relatório de Execução de Testes Automatizado";
        }
    }
}
