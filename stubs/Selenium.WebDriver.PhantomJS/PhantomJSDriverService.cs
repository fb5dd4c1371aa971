// Stand-in for OpenQA.Selenium.PhantomJS.PhantomJSDriverService of Selenium.WebDriver 3.13 (not in the
// served 3.141.0): starts phantomjs as a WebDriver server (--webdriver=<port>) with the proxy settings
// and extra arguments AlraLio.Business.Contracts's ScriptWebBase sets.
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace OpenQA.Selenium.PhantomJS
{
    public sealed class PhantomJSDriverService : DriverService
    {
        private const string PhantomJSFileName = "phantomjs.exe";
        private readonly List<string> _arguments = new List<string>();

        private PhantomJSDriverService(string executablePath, int port)
            : base(executablePath, port, PhantomJSFileName, null)
        {
        }

        /// <summary>Proxy kind passed as --proxy-type (http, socks5, none).</summary>
        public string ProxyType { get; set; }

        /// <summary>Proxy address passed as --proxy (host:port).</summary>
        public string Proxy { get; set; }

        public void AddArgument(string argument)
        {
            _arguments.Add(argument);
        }

        /// <summary>phantomjs.exe from the working directory or PATH, on a free local port.</summary>
        public static PhantomJSDriverService CreateDefaultService()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return new PhantomJSDriverService(FindDriverServiceExecutable(PhantomJSFileName, null), port);
        }

        protected override string CommandLineArguments
        {
            get
            {
                var arguments = new StringBuilder("--webdriver=" + Port);
                if (!string.IsNullOrEmpty(Proxy)) arguments.Append(" --proxy=").Append(Proxy);
                if (!string.IsNullOrEmpty(ProxyType)) arguments.Append(" --proxy-type=").Append(ProxyType);
                foreach (var argument in _arguments) arguments.Append(' ').Append(argument);
                return arguments.ToString();
            }
        }
    }
}
