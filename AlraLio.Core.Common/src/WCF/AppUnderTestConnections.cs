/*
 * Tracks running application instances on this machine that announce WCF endpoints, by hosting a
 * discovery AnnouncementService on a UDP announcement endpoint. An online announcement from this
 * host is recorded with the pid parsed from its endpoint path and that process's name. An offline
 * announcement removes the entry with that pid. A 30-second timer prunes entries whose process has
 * exited or whose pid now runs under another name. The list is static, shared by all instances,
 * and each read or change takes the _syncRoot lock.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.ServiceModel.Discovery;
using System.Timers;

namespace AlraLio.Core.Common.WCF
{
    public class AppUnderTestConnections : IDisposable
    {
        #region members

        /// <summary>
        /// Returns a copy made under the lock, so callers can enumerate it while handlers change
        /// the list; it creates an empty list if no instance has been constructed yet.
        /// </summary>
        public static List<EndpointAddress> EndpointAddresses
        {
            get
            {
                lock (_syncRoot)
                {
                    if (_confirmEndPointAdresses == null)
                    {
                        _confirmEndPointAdresses = new List<ConfirmEndPointAdress>();
                    }

                    return _confirmEndPointAdresses.Select(x => x.endpointAddressesConfirm).ToList();
                }
            }
        }

        //Objeto para descobrir novos endpoints que foram iniciados como applicações Win Forms/Web
        private readonly AnnouncementService _announcementService;
        private readonly ServiceHost _announcementServiceHost;

        /// <summary>
        /// Lista de endpoints de serviço confirmados
        /// </summary>
        private static List<ConfirmEndPointAdress> _confirmEndPointAdresses;

        /// <summary>
        /// Guards every read and change of the shared list across timer and announcement threads.
        /// </summary>
        private static readonly object _syncRoot = new object();

        /// <summary>
        /// Fires every 30000 ms to run the stale-entry sweep.
        /// </summary>
        private readonly Timer _connectionsMonitor;

        /// <summary>
        /// Expected prefix of the first path segment; GetPid skips its length to read the pid.
        /// </summary>
        public const string WinFormServiceName = "WinFormManager";

        #endregion members

        #region constructor

        public AppUnderTestConnections()
        {
            _announcementService = new AnnouncementService();
            // Handlers are attached before the host opens, so no announcement arriving after Open
            // goes unhandled.
            _announcementService.OnlineAnnouncementReceived += _announcementService_OnlineAnnouncementReceived;
            _announcementService.OfflineAnnouncementReceived += _announcementService_OfflineAnnouncementReceived;

            _announcementServiceHost = new ServiceHost(_announcementService);
            _announcementServiceHost.AddServiceEndpoint(new UdpAnnouncementEndpoint());
            _announcementServiceHost.Open();
            // Assigning a fresh static list here discards entries recorded by any earlier
            // instance.
            lock (_syncRoot)
            {
                _confirmEndPointAdresses = new List<ConfirmEndPointAdress>();
            }

            _connectionsMonitor = new Timer(30000);
            _connectionsMonitor.Elapsed += _connectionsMonitor_Elapsed;
            _connectionsMonitor.Start();
        }

        private void _connectionsMonitor_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                // The timer is stopped while the sweep runs so a slow sweep never overlaps the
                // next tick, and the finally block restarts it even if the sweep throws.
                _connectionsMonitor.Stop();

                lock (_syncRoot)
                {
                    // Iterates a ToList copy because the body removes items from the real list.
                    _confirmEndPointAdresses.ToList().ForEach(p =>
                    {
                        var pid = GetPid(p.endpointAddressesConfirm);

                        if (!ProcessExists(pid, _confirmEndPointAdresses))
                        {
                            var itemToRomove = _confirmEndPointAdresses.Where(x => x.pid == pid).First();
                            _confirmEndPointAdresses.Remove(itemToRomove);
                        }
                    });
                }
            }
            finally
            {
                _connectionsMonitor.Start();
            }
        }

        /// <summary>
        /// Returns false when no running process has the id. Otherwise it returns true only if a
        /// recorded entry with that pid has the running process's name, which catches pid reuse.
        /// Example: an entry with pid 1234 named "App" is pruned once pid 1234 belongs to a process
        /// named "notepad".
        /// </summary>
        private static bool ProcessExists(int id, List<ConfirmEndPointAdress> confirmEndPointAdress)
        {
            if (!Process.GetProcesses().Any(x => x.Id == id))
                return false;

            var processName = Process.GetProcessById(id).ProcessName;

            return confirmEndPointAdress.Where(y => y.pid == id)
                                        .Any(z => z.processName.Equals(processName));
        }

        #endregion constructor

        #region event handlers

        /// <summary>
        /// Remove log processos offline
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _announcementService_OfflineAnnouncementReceived(object sender, AnnouncementEventArgs e)
        {
            if (IsTheSameHost(e))
            {
                lock (_syncRoot)
                {
                    // Nothing is removed if no entry with that pid was recorded, for example an offline
                    // message for an instance never seen online.
                    var pid = GetPid(e.EndpointDiscoveryMetadata.Address);
                    var index = _confirmEndPointAdresses.FindIndex(x => x.pid == pid);
                    if (index >= 0)
                        _confirmEndPointAdresses.RemoveAt(index);
                }
            }
        }

        /// <summary>
        /// Adiciona log processos online
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _announcementService_OnlineAnnouncementReceived(object sender, AnnouncementEventArgs e)
        {
            if (IsTheSameHost(e))
            {
                lock (_syncRoot)
                {
                    // Duplicates are judged by endpoint address, so a repeated announcement from
                    // the same endpoint adds nothing.
                    if (!_confirmEndPointAdresses.Where(x => x.endpointAddressesConfirm.Equals(e.EndpointDiscoveryMetadata.Address)).Any())
                    {
                        var pid = GetPid(e.EndpointDiscoveryMetadata.Address);
                        _confirmEndPointAdresses.Add(new ConfirmEndPointAdress
                        {
                            endpointAddressesConfirm = e.EndpointDiscoveryMetadata.Address,
                            pid = pid,
                            processName = Process.GetProcessById(pid).ProcessName
                        });
                    }
                }
            }
        }

        /// <summary>
        /// Segments[0] is "/", so Segments[1] is the first path segment, such as "WinFormManager1234/";
        /// the trailing slash is trimmed, so it yields 1234.
        /// </summary>
        private static int GetPid(EndpointAddress address)
        {
            // A remainder that is not numeric makes Convert.ToInt32 throw FormatException, which
            // reaches the handler or timer sweep that called it.
            return Convert.ToInt32(address.Uri.Segments[1].Substring(WinFormServiceName.Length).TrimEnd('/'));
        }

        private bool IsTheSameHost(AnnouncementEventArgs e)
        {
            var host = e.EndpointDiscoveryMetadata.Address.Uri.Host;
            // The announced host must equal this machine's name ignoring case, so an address given
            // as localhost or an IP is ignored.
            return Environment.MachineName.Equals(host, StringComparison.InvariantCultureIgnoreCase);
        }

        #endregion event handlers

        public void Dispose()
        {
            _announcementServiceHost.Close();
            _announcementServiceHost.Abort();
        }
    }
}
