using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using WinFormsApi;

namespace AlraLio.WinForms.Runtime.Tests
{
    /// <summary>
    /// The RM.exe stand-in (stubs/RM.App), started under xvfb-run and mono for the tests of a class;
    /// ready once its WinFormManager service on port 5000 lists the main form.
    /// </summary>
    public sealed class RmApplication : IDisposable
    {
        private readonly Process _process;

        public RmApplication()
        {
            var exe = typeof(RmApplication).Assembly.GetCustomAttributes<AssemblyMetadataAttribute>().Single(a => a.Key == "RmExe").Value;
            var start = new ProcessStartInfo("xvfb-run", $"-a mono \"{exe}\"") { WorkingDirectory = Path.GetDirectoryName(exe) };
            _process = Process.Start(start);

            for (var deadline = DateTime.UtcNow.AddSeconds(60); ; Thread.Sleep(500))
            {
                try
                {
                    using (new TcpClient(Environment.MachineName, 5000))
                        break;
                }
                catch (SocketException) when (DateTime.UtcNow < deadline && !_process.HasExited)
                {
                }
            }
            // The service opens before the main form shows: wait until the form is listed too.
            for (var deadline = DateTime.UtcNow.AddSeconds(60); DateTime.UtcNow < deadline; Thread.Sleep(500))
            {
                using var client = new WinFormManagerServiceClient();
                if (client.GetAllFormsAsync().GetAwaiter().GetResult().Any(f => f.Name == "MainForm"))
                    break;
            }
        }

        public void Dispose()
        {
            _process.Kill(entireProcessTree: true);
            _process.WaitForExit();
        }
    }
}
