using System;
using System.ServiceModel;
using System.Threading.Tasks;

namespace WinFormsApi
{
    /// <summary>
    /// Duplex net.tcp client of the WinFormManager service that the application under test hosts on
    /// this machine (port 5000). The service's form callbacks come back as events.
    /// </summary>
    public class WinFormManagerServiceClient : DuplexClientBase<IWinFormManagerService>, IWinFormManagerService
    {
        public event EventHandler<WinFormControlBaseEventArgs> FormOpeningReceived;
        public event EventHandler<WinFormControlBaseEventArgs> FormClosingReceived;

        public WinFormManagerServiceClient() : this(new Callback())
        {
        }

        private WinFormManagerServiceClient(Callback callback)
            : base(new InstanceContext(callback), GetBinding(), new EndpointAddress($"net.tcp://{Environment.MachineName}:5000/WinFormManager"))
        {
            callback.Client = this;
        }

        /// <summary>
        /// Matches the service's binding: no security, messages of any size. Transaction flow stays
        /// off: this client does not support it outside Windows, and no operation flows one.
        /// </summary>
        private static NetTcpBinding GetBinding() => new NetTcpBinding(SecurityMode.None)
        {
            MaxBufferSize = int.MaxValue,
            MaxReceivedMessageSize = int.MaxValue,
            ReaderQuotas = System.Xml.XmlDictionaryReaderQuotas.Max
        };

        public Task<WinFormControlBaseData> StartRecordingAsync() => Channel.StartRecordingAsync();

        public Task<WinFormActionResultBaseData> ExecuteActionWinFormAsync(WinFormActionParams winFormActionParams, int timeout) =>
            Channel.ExecuteActionWinFormAsync(winFormActionParams, timeout);

        public Task<WinFormActionResultBaseData> ExecuteActionMsgBoxAsync(MessageBoxActionData messageBoxActionData) =>
            Channel.ExecuteActionMsgBoxAsync(messageBoxActionData);

        public Task<WinFormActionResultWithData> RefreshCurrentFormAsync() => Channel.RefreshCurrentFormAsync();

        public Task<WinFormActionResultWithData> GetFormContentAsync(string formName) => Channel.GetFormContentAsync(formName);

        public Task<FormInfo[]> GetAllFormsAsync() => Channel.GetAllFormsAsync();

        public Task<WinFormActionResultWithData> ChangeCurrentFormAsync(string formNameToBeCurrent, int timeout) =>
            Channel.ChangeCurrentFormAsync(formNameToBeCurrent, timeout);

        public Task<WinFormActionResultWithData> CloseFormAsync(string formNameToBeClosed, int timeout) =>
            Channel.CloseFormAsync(formNameToBeClosed, timeout);

        public Task<int> GetAppAgainsTestPidAsync() => Channel.GetAppAgainsTestPidAsync();

        /// <summary>
        /// Receives the service's calls and raises them on the client; dialogs and the
        /// application's exit are not passed on.
        /// </summary>
        private class Callback : IWinFormManagerServiceCallback
        {
            public WinFormManagerServiceClient Client;

            public void FormOpening(WinFormControlBaseData winFormControlBase) =>
                Client.FormOpeningReceived?.Invoke(Client, new WinFormControlBaseEventArgs(winFormControlBase));

            public void FormClosing(WinFormControlBaseData winFormControlBase) =>
                Client.FormClosingReceived?.Invoke(Client, new WinFormControlBaseEventArgs(winFormControlBase));

            public void DialogOpening(DialogBoxData dialogBoxData)
            {
            }

            public void ApplicationExiting()
            {
            }
        }
    }

    public class WinFormControlBaseEventArgs : EventArgs
    {
        public WinFormControlBaseEventArgs(WinFormControlBaseData winFormControlBase)
        {
            this.winFormControlBase = winFormControlBase;
        }

        public WinFormControlBaseData winFormControlBase { get; }
    }
}
