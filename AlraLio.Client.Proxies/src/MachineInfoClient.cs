/*
 * Proxy for the machine-info service, exported through MEF as IMachineInfoService and non-shared,
 * so every import gets a separate instance. Each operation passes its input straight to
 * this.Channel and returns the service's result unchanged, covering machine status, processes,
 * external addresses, web-service checks and database mock data.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data;
using System.ServiceModel.Channels;
using AlraLio.Common.Contracts;
using AlraLio.Common.Contracts.Dtos;
using AlraLio.Core.ServiceModel;
using System.ServiceModel;

namespace AlraLio.Client.Proxies
{
    [Export(typeof(IMachineInfoService))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class MachineInfoClient : UserClientBase<IMachineInfoService>, IMachineInfoService
    {
        public const string ServiceName = "MachineInfoService";
        public MachineInfoClient(){}
        /// <summary>
        /// Use this overload to target a specific host; it sets the binding and address explicitly
        /// rather than relying on whatever the parameterless base constructor resolves.
        /// </summary>
        public MachineInfoClient(Binding binding, EndpointAddress remoteAddress) :base(binding, remoteAddress) { }

        public EndPointAddressData[] GetExternalAppToTestAddresses()
        {
            return this.Channel.GetExternalAppToTestAddresses();
        }

        public MachineProcessData[] GetMachineProcess()
        {
            return this.Channel.GetMachineProcess();
        }

        public MachineStatusData GetMachineStatus()
        {
            return this.Channel.GetMachineStatus();
        }

        public IEnumerable<WebServiceValidation> GetWebServiceOperations(string uri)
        {
            return this.Channel.GetWebServiceOperations(uri);
        }

        /// <summary>
        /// The DataTable travels over the channel, so the binding must be able to serialize it.
        /// </summary>
        public DataTable MockData(DataBaseCompareDto dataBaseCompare)
        {
            return this.Channel.MockData(dataBaseCompare);
        }

        /// <summary>
        /// Returns one validation call result per item the service chooses to report; the proxy
        /// does not filter or reorder them.
        /// </summary>
        public IEnumerable<WebServiceValidationCall> ValidadeWebServiceContract(WebServicesDto webServiceInfo)
        {
            return this.Channel.ValidadeWebServiceContract(webServiceInfo);
        }

    }
}
