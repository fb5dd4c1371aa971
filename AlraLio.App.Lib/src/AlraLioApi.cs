/*
 * Hosts the automation service inside the running WinForms process. The constructor creates the
 * form and dialog monitors and hooks process exit. Start then starts both monitors, initializes
 * MEF loading and opens a WCF net.tcp host around one WinFormManager instance. Each request raises
 * that manager's Execute event, whose handler prepares the thread and passes the action to
 * AlraLioActionDelegate with the shared FormMonitor. On process exit the monitors are stopped and
 * the host is closed and disposed.
 */
using System;
using System.Diagnostics;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.Threading;
using System.Windows.Forms;
using AlraLio.Business.Bootstrapper;
using AlraLio.Business.Managers;
using AlraLio.Common;
using AlraLio.Common.Contracts;
using AlraLio.Core.ServiceModel;
using AlraLio.WinForms.Monitors;

namespace AlraLio.App.Lib
{
    public class AlraLioApi
    {
        private readonly FormMonitor _formMonitor;
        private readonly DialogMonitor _dialogMonitor;
        /// <summary>
        /// Assigned only in StartServiceHost, so it stays null until Start has run.
        /// </summary>
        private ServiceHost _serviceHost;

        public AlraLioApi()
        {
            _formMonitor = new FormMonitor();
            _dialogMonitor = new DialogMonitor();

            AppDomain.CurrentDomain.ProcessExit += CurrentDomain_ProcessExit;
        }

        private void CurrentDomain_ProcessExit(object sender, EventArgs e)
        {
            _formMonitor.StopMonitoring();
            _dialogMonitor.StopMonitoring();

            _serviceHost.Close();
            _serviceHost.Abort();
            ((IDisposable)_serviceHost).Dispose();
        }

        public void Start()
        {
            // The monitors start before the host opens, so they are already running when the first
            // request arrives.
            _formMonitor.StartMonitoring();
            _dialogMonitor.StartMonitoring();

            ObjectBase.InitMEF<MEFLoaderServicesEngines>(null, new MEFLoaderServicesEngines[] { new MEFLoaderServicesEngines() });

            StartServiceHost();
        }

        private void StartServiceHost()
        {
            // The manager gets this process's id and the same monitor instances that the exit
            // handler later stops.
            var appServerManager = new WinFormManager(Process.GetCurrentProcess().Id)
            {
                FormMonitor = _formMonitor,
                DialogMonitor = _dialogMonitor
            };

            appServerManager.Execute += appServerManager_Execute;

            var tcpPortBinding = WCFBindings.GetNetTcpBinding(false);

            var baseAddress = $"net.tcp://{Environment.MachineName}:5000/WinFormManager";
            // Giving ServiceHost an object makes WCF serve every call with this one manager, so
            // the Execute subscription above covers all requests. The address is fixed to this
            // machine's name and port 5000.
            _serviceHost = new ServiceHost(appServerManager, new Uri(baseAddress));

            // An empty relative address puts the service endpoint at the base address itself.
            _serviceHost.AddServiceEndpoint(typeof(IWinFormManagerService), tcpPortBinding, "");

            // Mono's WCF lacks MetadataExporter.PolicyVersion, and its net.tcp can't share the port
            // with a second endpoint ("Address already in use"): metadata only on .NET Framework.
            if (Type.GetType("Mono.Runtime") == null)
                AddMetadataEndpoint();

            _serviceHost.Faulted += _serviceHost_Faulted;
            _serviceHost.Open();

            EventViewerWriter.Write(EventLogEntryType.Information, $"Serviço do AlraLio para o RM iniciado em {baseAddress}");
        }

        private void AddMetadataEndpoint()
        {
            var serviceMetadataBehavior = new ServiceMetadataBehavior();
            serviceMetadataBehavior.MetadataExporter.PolicyVersion = PolicyVersion.Policy15;

            _serviceHost.Description.Behaviors.Add(serviceMetadataBehavior);
            // The relative address mex places metadata at the base address plus /mex.
            _serviceHost.AddServiceEndpoint("IMetadataExchange", MetadataExchangeBindings.CreateMexTcpBinding(), "mex");
        }

        private void _serviceHost_Faulted(object sender, EventArgs e)
        {
            EventViewerWriter.Write(EventLogEntryType.Error, $"Erro no serviço do AlraLio API: {e.ToString()}");
        }

        private void appServerManager_Execute(object sender, WinFormManagerEventArgs e)
        {
            // When the request thread has no authenticated identity, the principal kept by the
            // form monitor is applied so the action code runs under that identity.
            if (!Thread.CurrentPrincipal.Identity.IsAuthenticated && _formMonitor.CurrentPrincipalContext != null)
            {
                Thread.CurrentPrincipal = _formMonitor.CurrentPrincipalContext;
            }

            if (Control.CheckForIllegalCrossThreadCalls)
            {
                // This static switch applies to every control in the process, so the action code
                // can touch controls from the service thread without the cross-thread check
                // throwing.
                Control.CheckForIllegalCrossThreadCalls = false;
            }

            // The result is stored on the event args for the code that raised Execute.
            e.WinFormActionResultBase = AlraLioActionDelegate.DelegateAction(e.WinFormActionParams, _formMonitor);
        }
    }
}
