/*
 * Duplex proxy for the WinForm manager service, exported through MEF as IWinFormManagerService and
 * non-shared. Every instance takes an InstanceContext so the service can call back into the client
 * while recording or driving forms. Each method forwards its arguments to this.Channel and returns
 * the service's result as is. This covers recording, executing actions, listing, switching,
 * closing and reading forms, and opening RMS actions.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ServiceModel;
using System.ServiceModel.Channels;
using AlraLio.Common.Contracts;
using AlraLio.Common.Contracts.DataContracts;
using AlraLio.Core.ServiceModel;

namespace AlraLio.Client.Proxies
{
    [Export(typeof(IWinFormManagerService))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class WinFormClient : DuplexUserClientBase<IWinFormManagerService>, IWinFormManagerService
    {
        /// <summary>
        /// This constructor passes only the callback context, leaving the binding and address to
        /// the base class.
        /// </summary>
        public WinFormClient(InstanceContext callbackInstance):
            base(callbackInstance){}

        /// <summary>
        /// Use this constructor to connect to a specific endpoint with an explicit binding.
        /// </summary>
        public WinFormClient(InstanceContext callbackInstance, Binding binding, EndpointAddress remoteAddress) :
            base(callbackInstance, binding, remoteAddress){ }

        public WinFormControlBaseData StartRecording()
        {
            return this.Channel.StartRecording();
        }

        /// <summary>
        /// The timeout value goes to the service unchanged; its unit and its enforcement are
        /// decided remotely.
        /// </summary>
        public WinFormActionResultBaseData ExecuteAction(WinFormActionParams winFormActionParams, int timeout)
        {
            return this.Channel.ExecuteAction(winFormActionParams, timeout);
        }

        /// <summary>
        /// This overload, used for message-box actions, takes no timeout.
        /// </summary>
        public WinFormActionResultBaseData ExecuteAction(MessageBoxActionData messageBoxActionData)
        {
            return this.Channel.ExecuteAction(messageBoxActionData);
        }
        public IEnumerable<FormInfo> GetAllForms()
        {
            return this.Channel.GetAllForms();
        }

        public WinFormActionResultWithData ChangeCurrentForm(string formNameToBeCurrent, int timeout)
        {
            return this.Channel.ChangeCurrentForm(formNameToBeCurrent, timeout);
        }
        public WinFormActionResultWithData CloseForm(string formNameToBeClosed, int timeout)
        {
            return this.Channel.CloseForm(formNameToBeClosed, timeout);
        }
        /// <summary>
        /// Returns the process id the service reports for the application under test.
        /// </summary>
        public int GetAppAgainsTestPid()
        {
            return this.Channel.GetAppAgainsTestPid();
        }
        public WinFormActionResultWithData GetFormContent(string formName)
        {
            return this.Channel.GetFormContent(formName);
        }

        public WinFormActionResultWithData RefreshCurrentForm()
        {
            return this.Channel.RefreshCurrentForm();
        }

        /// <summary>
        /// The parameters are passed as key/value string pairs in the order the caller supplies
        /// them.
        /// </summary>
        public WinFormActionResultWithData OpenRMSAction(string rmsActionName, IEnumerable<KeyValuePair<string, string>> rmsActionParameters)
        {
            return this.Channel.OpenRMSAction(rmsActionName, rmsActionParameters);
        }
    }
}
