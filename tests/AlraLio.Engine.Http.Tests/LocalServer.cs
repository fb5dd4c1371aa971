/*
 * Serve picks a free loopback port, starts an HttpListener there and answers exactly one request
 * on a background task through the given callback. The listener stops after that request. Write
 * sets the status and then writes a UTF-8 body.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace AlraLio.Engine.Tests
{
    /// <summary>A one-request HttpListener on 127.0.0.1 and a free port.</summary>
    public static class LocalServer
    {
        public static string Serve(Func<HttpListenerContext, Task> respond)
        {
            // Port 0 asks the OS for a free port. The probe is stopped right away so the
            // HttpListener can bind that port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var prefix = $"http://127.0.0.1:{((IPEndPoint)probe.LocalEndpoint).Port}/";
            probe.Stop();
            var listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            _ = Task.Run(async () =>
            {
                var context = await listener.GetContextAsync();
                // The response is closed only after the callback finishes. Any exception is
                // dropped so the background task ends quietly, and the listener stops either way.
                try { await respond(context); context.Response.Close(); } catch (Exception) { }
                listener.Stop();
            });
            return prefix;
        }

        public static async Task Write(HttpListenerContext context, int status, string body)
        {
            // The status must be set before the first body write, because writing starts sending
            // the headers.
            context.Response.StatusCode = status;
            await context.Response.OutputStream.WriteAsync(Encoding.UTF8.GetBytes(body));
        }
    }
}
