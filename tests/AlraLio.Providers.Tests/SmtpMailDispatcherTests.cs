/*
 * Tests the SMTP dispatcher wired by AddSmtpProvider against a small in-process SMTP responder on
 * the loopback interface. The first test starts the responder first, then points the options at
 * the listener's ephemeral port. It sends one message with a non-ASCII subject, To, Cc and a
 * data-URI attachment, and inspects the raw DATA text the responder captured. The second test
 * checks that a message with no To recipient is rejected with InvalidOperationException.
 */
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using AlraLio.Domain.Mails.Services;
using AlraLio.Domain.Mails.ValueObjects;
using AlraLio.Providers.Smtp;
using Xunit;

namespace AlraLio.Providers.Tests
{
    public class SmtpMailDispatcherTests
    {
        /// <summary>A one-connection SMTP responder on 127.0.0.1 that returns what came after DATA.</summary>
        private static async Task<string> ReceiveOne(TcpListener listener)
        {
            using var client = await listener.AcceptTcpClientAsync();
            using var stream = client.GetStream();
            var reader = new StreamReader(stream, Encoding.ASCII);
            var writer = new StreamWriter(stream, Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true };
            await writer.WriteLineAsync("220 localhost");
            var data = new StringBuilder();
            // Every command other than DATA and QUIT gets a plain 250 reply. The loop ends on
            // QUIT, or when the client closes the connection and ReadLineAsync returns null.
            for (string line; (line = await reader.ReadLineAsync()) != null;)
            {
                if (line.StartsWith("DATA"))
                {
                    await writer.WriteLineAsync("354 go on");
                    // Collects lines up to the lone "." that ends the DATA block; the terminator
                    // itself is not stored.
                    for (string body; (body = await reader.ReadLineAsync()) != ".";) data.AppendLine(body);
                    await writer.WriteLineAsync("250 queued");
                }
                else if (line.StartsWith("QUIT")) { await writer.WriteLineAsync("221 bye"); break; }
                else await writer.WriteLineAsync("250 ok");
            }
            return data.ToString();
        }

        [Fact]
        public async Task Dispatch_SendsSubjectRecipientsAndAttachment_ToTheSmtpServer()
        {
            // Port 0 lets the OS pick a free port, which is read back from LocalEndpoint for the
            // options.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            // Started but not awaited, so the accept is already pending when the dispatcher
            // connects.
            var received = ReceiveOne(listener);
            var dispatcher = new ServiceCollection()
                .Configure<SmtpOptions>(o =>
                {
                    o.Host = "127.0.0.1";
                    o.Port = ((IPEndPoint)listener.LocalEndpoint).Port;
                    o.EnableSsl = false;
                    o.From = new MailAddress("alralio@example.com", "AlraLio");
                })
                .AddSmtpProvider()
                .BuildServiceProvider()
                .GetRequiredService<IMailDispatcher>();
            var mail = new MailMessage("Relatório semanal", "<b>ok</b>");
            mail.To.Add("ana@example.com", "Ana");
            mail.Cc.Add("bia@example.com", "Bia");
            mail.Attachments.Add("data:text/plain;base64,aGVsbG8=", "report.txt");

            await dispatcher.DispatchAsync(mail);
            // The responder finishes only after QUIT or a closed connection, so awaiting it here
            // yields the complete DATA text.
            var data = await received;
            listener.Stop();

            // The subject has a non-ASCII character, so it must appear as a UTF-8 Base64 encoded
            // word. The expected prefix is computed from the same text rather than written out.
            Assert.Contains("Subject: =?utf-8?B?" + System.Convert.ToBase64String(Encoding.UTF8.GetBytes("Relatório semanal")), data);
            Assert.Contains("To: \"Ana\" <ana@example.com>", data);
            Assert.Contains("Cc: \"Bia\" <bia@example.com>", data);
            Assert.Contains("filename=report.txt", data);
            // The attachment content is already Base64 in the data URI, and the test expects that
            // same Base64 text in the MIME part.
            Assert.Contains("aGVsbG8=", data);
        }

        [Fact]
        public async Task Dispatch_WithoutToRecipients_Throws()
        {
            var dispatcher = new ServiceCollection().Configure<SmtpOptions>(o => { }).AddSmtpProvider()
                .BuildServiceProvider().GetRequiredService<IMailDispatcher>();

            await Assert.ThrowsAsync<System.InvalidOperationException>(() => dispatcher.DispatchAsync(new MailMessage("s", "b")));
        }
    }
}
