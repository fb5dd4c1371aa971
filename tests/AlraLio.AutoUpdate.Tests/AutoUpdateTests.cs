/*
 * Tests both halves of the agent's self-update against a small HttpListener host that serves byte
 * bodies from _routes and logs every requested path in _requests. One test runs the
 * AlraLio.AutoUpdate program as a child dotnet process and checks that it ends the running agent,
 * extracts the served zip over the agent folder and starts the agent again. The others send
 * UpdateAgentIfNecessaryCommandRequest through MediatR and check whether AutoUpdate is downloaded
 * and launched, using shell scripts placed first on PATH to record the launch. Each test has its
 * own temp directory and host, opened in the constructor and closed in Dispose.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using MediatR;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using AlraLio.AgentUpdate.CrossCutting.IoC;
using AlraLio.AgentUpdate.Domain.Commands.Requests;
using Xunit;

namespace AlraLio.AutoUpdate.Tests
{
    /// <summary>The Agent's update against a local "Host" on 127.0.0.1 serving the update routes, with stubs/cmd's cmd.exe on PATH.</summary>
    public class AutoUpdateTests : IDisposable
    {
        /// <summary>
        /// Directory of the cmd script, read from the assembly metadata keyed CmdStandIn; Single
        /// throws unless exactly one such attribute is present.
        /// </summary>
        private static readonly string CmdStandIn = typeof(AutoUpdateTests).Assembly
            .GetCustomAttributes<AssemblyMetadataAttribute>().Single(a => a.Key == "CmdStandIn").Value;
        private readonly string _dir = Directory.CreateTempSubdirectory("autoupdate").FullName;
        private readonly Dictionary<string, byte[]> _routes = new Dictionary<string, byte[]>();
        private readonly List<string> _requests = new List<string>();
        private readonly HttpListener _host = new HttpListener();
        private readonly string _hostUrl;

        public AutoUpdateTests()
        {
            // Borrows a free loopback port from a TcpListener bound to port 0, then releases it so
            // HttpListener can take the same port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            _hostUrl = $"http://127.0.0.1:{((IPEndPoint)listener.LocalEndpoint).Port}/";
            listener.Stop();
            _host.Prefixes.Add(_hostUrl);
            _host.Start();
            // Background loop that runs until the listener is closed. It logs path and query,
            // writes the body registered for the path alone (the query is ignored), and answers
            // 404 for anything else.
            _ = Task.Run(async () =>
            {
                while (_host.IsListening)
                {
                    var context = await _host.GetContextAsync();
                    lock (_requests) _requests.Add(context.Request.Url.PathAndQuery);
                    if (_routes.TryGetValue(context.Request.Url.AbsolutePath, out var body))
                        await context.Response.OutputStream.WriteAsync(body);
                    else
                        context.Response.StatusCode = 404;
                    context.Response.Close();
                }
            });
        }

        public void Dispose() => _host.Close();

        /// <summary>
        /// Writes a script and sets its mode to 0755 (rwxr-xr-x) so it can be run by path;
        /// SetUnixFileMode works only on Unix.
        /// </summary>
        private static void WriteExecutable(string path, string script)
        {
            File.WriteAllText(path, script);
            File.SetUnixFileMode(path, (UnixFileMode)0b111_101_101);
        }

        [Fact]
        public void AutoUpdate_ends_the_agent_extracts_the_host_zip_over_its_folder_and_starts_it_again()
        {
            var agentDirectory = Directory.CreateDirectory(Path.Combine(_dir, "agent")).FullName;
            var agent = Path.Combine(agentDirectory, "ValrelinAutomacaoAgent");
            // The old agent blocks reading a line, so it keeps running until something ends it
            // from outside.
            WriteExecutable(agent, "#!/bin/sh\nread line\n");
            File.WriteAllText(Path.Combine(agentDirectory, "agent.txt"), "old");
            // The zip holds a new agent that writes its working directory to started.txt and a new
            // agent.txt that replaces old.
            using (var stream = new MemoryStream())
            {
                using (var zip = new ZipArchive(stream, ZipArchiveMode.Create))
                    foreach (var (name, text) in new[] { ("ValrelinAutomacaoAgent", "#!/bin/sh\npwd > started.txt\n"), ("agent.txt", "new") })
                        using (var writer = new StreamWriter(zip.CreateEntry(name).Open()))
                            writer.Write(text);
                _routes["/agent/zip"] = stream.ToArray();
            }
            // Stdin is redirected and left open, so the old agent's read never returns on its own.
            using var oldAgent = Process.Start(new ProcessStartInfo(agent) { RedirectStandardInput = true });
            // AutoUpdate ends every process of that name: no other may be running
            Assert.Equal(new[] { oldAgent.Id }, Process.GetProcessesByName("ValrelinAutomacaoAgent").Select(p => p.Id));

            // AutoUpdate gets the agent's path and the host URL, in the same order the later tests
            // see the Agent pass them.
            var start = new ProcessStartInfo("dotnet", $"\"{Path.Combine(AppContext.BaseDirectory, "AlraLio.AutoUpdate.dll")}\" \"{agent}\" \"{_hostUrl}\"")
            {
                RedirectStandardInput = true,
                RedirectStandardOutput = true
            };
            // The cmd script's directory goes first on PATH, so AutoUpdate's cmd.exe calls run
            // that script.
            start.Environment["PATH"] = CmdStandIn + ":" + start.Environment["PATH"];
            using (var autoUpdate = Process.Start(start))
            {
                // Closing stdin and reading stdout to the end before WaitForExit stops the child
                // from stalling on a pipe.
                autoUpdate.StandardInput.Close();
                autoUpdate.StandardOutput.ReadToEnd();
                autoUpdate.WaitForExit();
            }

            // The old agent must have ended within 5 seconds, and agent.txt must now hold new,
            // which shows the zip was extracted over the folder.
            Assert.True(oldAgent.WaitForExit(5000));
            Assert.Equal("new", File.ReadAllText(Path.Combine(agentDirectory, "agent.txt")));
            var started = Path.Combine(agentDirectory, "started.txt");
            // The new agent starts detached, so the test polls up to 5 seconds for started.txt to
            // hold the agent folder plus the newline pwd writes, which proves it ran with that
            // folder as working directory.
            Assert.True(SpinWait.SpinUntil(() => File.Exists(started) && File.ReadAllText(started) == agentDirectory + "\n", 5000));
        }

        /// <summary>
        /// Shared arrangement: the host answers should-update with the given flag and serves a
        /// small AutoUpdate body. PATH and TMPDIR are changed for the whole test process, so
        /// downloads land under _dir. Returns the path of the log file the callers check.
        /// </summary>
        private async Task<string> UpdateAgentIfNecessary(bool shouldUpdate)
        {
            _routes["/agent/should-update"] = Encoding.UTF8.GetBytes($"{{\"shouldUpdate\":{shouldUpdate.ToString().ToLower()}}}");
            _routes["/agent/auto-update"] = Encoding.UTF8.GetBytes("MZ AutoUpdate");
            // cmd.exe's stand-in starts a .NET exe with mono: this mono writes down what it was to run
            var bin = Directory.CreateDirectory(Path.Combine(_dir, "bin")).FullName;
            WriteExecutable(Path.Combine(bin, "mono"), "#!/bin/sh\necho \"$@\"\n");
            // bin comes before the cmd script's directory, so its mono is the one found.
            Environment.SetEnvironmentVariable("PATH", $"{bin}:{CmdStandIn}:{Environment.GetEnvironmentVariable("PATH")}");
            Environment.SetEnvironmentVariable("TMPDIR", _dir);
            // HostAddress points the update services at the local host.
            var configuration = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string> { ["HostAddress"] = _hostUrl }).Build();
            var mediator = new ServiceCollection().AddSingleton<IConfiguration>(configuration).AddAgentUpdateServices(configuration)
                .BuildServiceProvider().CreateScope().ServiceProvider.GetRequiredService<IMediator>();

            await mediator.Send(new UpdateAgentIfNecessaryCommandRequest { AgentVersion = "1.0.0" });

            // The first request must be the version check, with the agent's version in the query
            // string.
            Assert.Equal("/agent/should-update?agentVersion=1.0.0", _requests[0]);
            return Path.Combine(_dir, "AlraLio.AutoUpdate.exe.log");
        }

        [Fact]
        public async Task Agent_downloads_AutoUpdate_and_starts_it_through_cmd_with_its_own_path_and_the_host_when_it_should_update()
        {
            var log = await UpdateAgentIfNecessary(true);

            // Searched recursively under _dir because TMPDIR points there but the exact subfolder
            // is not fixed by this test.
            var autoUpdate = Directory.GetFiles(_dir, "AlraLio.AutoUpdate.exe", SearchOption.AllDirectories).Single();
            Assert.Equal("MZ AutoUpdate", File.ReadAllText(autoUpdate));
            Assert.True(SpinWait.SpinUntil(() => File.Exists(log) && File.ReadAllText(log).EndsWith('\n'), 5000));
            // The logged line is what mono echoed: the downloaded AutoUpdate's path, this
            // process's own executable as the agent path, and the host URL.
            Assert.Equal($"{autoUpdate} {Process.GetCurrentProcess().MainModule.FileName} {_hostUrl}\n", File.ReadAllText(log));
        }

        [Fact]
        public async Task Agent_does_nothing_when_it_should_not_update()
        {
            var log = await UpdateAgentIfNecessary(false);

            // Only the version check was requested and nothing was launched.
            Assert.Single(_requests);
            Assert.False(File.Exists(log));
        }
    }
}
