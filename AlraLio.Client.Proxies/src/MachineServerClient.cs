/*
 * Duplex proxy for the machine server manager, exported through MEF and non-shared. Every instance
 * needs an InstanceContext so the server can call back to the client. Most operations forward
 * directly to this.Channel. AddActivity is the exception: it converts any failure into a
 * CommunicationObjectFaultedException that explains the remote agent may be down. A static helper
 * builds the default net.tcp endpoint for a named server.
 */
using System;
using System.ComponentModel.Composition;
using System.ServiceModel.Channels;
using System.ServiceModel;
using System.Text;
using AlraLio.Client.Contracts;
using AlraLio.Common.Contracts;
using AlraLio.Common.Contracts.Dtos;
using AlraLio.Core.ServiceModel;

namespace AlraLio.Client.Proxies
{
    [Export(typeof(IMachineServerManagerService))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class MachineServerClient : DuplexUserClientBase<IMachineServerManagerService>, IMachineServerManagerService
    {
        public MachineServerClient(InstanceContext callbackInstance) :
            base(callbackInstance){}

        public MachineServerClient(InstanceContext callbackInstance, Binding binding, EndpointAddress remoteAddress) :
            base(callbackInstance, binding, remoteAddress){ }

        public static new EndpointAddress GetDefaultEndPoint(string serverName)
        {
            return new EndpointAddress(
                string.Format("net.tcp://{0}:8009/MachineServerManagerService", serverName));
        }

        /// <summary>
        /// Any exception, not only communication errors, is rethrown as
        /// CommunicationObjectFaultedException. Its Portuguese message says the target machine's
        /// agent could not be reached and asks the user to check that it is running, followed by
        /// the original exception's message.
        /// </summary>
        public void AddActivity(ActivityManagerData activityData)
        {
            try
            {
                this.Channel.AddActivity(activityData);
            }
            catch (Exception ex)
            {
                StringBuilder str = new StringBuilder();
                str.AppendLine("Não foi possível conectar-se ao Agent da máquina destino. Verifique se o mesmo encontra-se ativo.");
                str.AppendLine("Log Original:  " + ex.Message);

                throw new CommunicationObjectFaultedException(str.ToString());
            }
            
        }

        /// <summary>
        /// The returned bool is whatever the service reports; the proxy adds no check of its own.
        /// </summary>
        public bool ChangeActivityStatus(string activityId, ActivityStatusEnum actitivyStatus)
        {          
            return this.Channel.ChangeActivityStatus(activityId, actitivyStatus);
        }
        
        public TestServerStatusData[] GetServerActivitiesStatus()
        {
            return this.Channel.GetServerActivitiesStatus();
        }

        public bool StopActivity(string activityId)
        {
            return this.Channel.StopActivity(activityId);
        }

        /// <summary>
        /// Forwards a C# compilation attempt to the server and returns the service's response
        /// object unchanged.
        /// </summary>
        public CSharpCodeCompilationAttemptResponseDto CSharpCodeCompillationAttempt(CSharpCodeCompilationAttemptRequestDto data)
        {
            return this.Channel.CSharpCodeCompillationAttempt(data);
        }
    }
}
