/*
 * Serves as the duplex callback object for a net.tcp WinForm service client. It turns the
 * service's form-opened, form-closed, dialog-opened and application-exiting callbacks into local
 * events that carry the received data. The proxy is created on the first read of
 * WinFormClientProxy, with this object as the callback instance. Dispose closes or aborts the
 * proxy and clears the field, so a later read builds a new client. The callback behaviour allows
 * concurrent calls without a synchronization context, so these events can fire on several worker
 * threads at once rather than on a UI thread.
 */
using System;
using System.ServiceModel;
using System.Windows.Automation;
using AlraLio.Client.Proxies;
using AlraLio.Common.Contracts;
using AlraLio.Core.ServiceModel;
using AlraLio.WinForms.Extensions;

namespace AlraLio.WinForms.Playback
{
    [CallbackBehavior(ConcurrencyMode = ConcurrencyMode.Multiple, UseSynchronizationContext = false)]
    public class AlraLioRecord : IWinFormManagerCallback, IDisposable
    {
        private readonly EndPointAddressData _endPointAddress;
        private const string ServerUri = @"net.tcp://{0}:{1}/{2}";
        private WinFormClient _winFormClientProxy;
        private string _id;

        public WinFormClient WinFormClientProxy
        {
            get
            {
                // Created on the first read and reused until Dispose clears the field.
                return _winFormClientProxy ?? (_winFormClientProxy = CreateClient());
            }
        }

        public string Id
        {
            get
            {
                // A GUID string is generated on the first read and kept, so Id stays the same for
                // the object's lifetime.
                if (string.IsNullOrEmpty(_id))
                    _id = Guid.NewGuid().ToString();

                return _id;
            }
        }

        private WinFormClient CreateClient()
        {
            // Wrapping this instance in the InstanceContext is what routes the service's callbacks
            // to the IWinFormManagerCallback methods below.
            var instanceContext = new InstanceContext(this);
            var netTcpBinding = WCFBindings.GetNetTcpBinding(true);
            var endPointAddress = new EndpointAddress(string.Format(ServerUri, _endPointAddress.Host, _endPointAddress.Port,_endPointAddress.ServiceName));
            var winFormClient = new WinFormClient(instanceContext, netTcpBinding, endPointAddress);
            return winFormClient;
        }

        public AlraLioRecord(EndPointAddressData endPointAddress)
        {
            _endPointAddress = endPointAddress;
        }

        #region Events

        public event EventHandler<FormsEventArgs> OpeningForm;

        protected virtual void OnOpeningForm(FormsEventArgs e)
        {
            OpeningForm?.Invoke(this, e);
        }

        public event EventHandler<FormsEventArgs> ClosingForm;

        protected virtual void OnClosingForm(FormsEventArgs e)
        {
            ClosingForm?.Invoke(this, e);
        }

        public event EventHandler<MsgBoxEventArgs> OpeningDialog;
        protected virtual void OnOpeningDialog(MsgBoxEventArgs e)
        {
            OpeningDialog?.Invoke(this, e);
        }

        public event EventHandler ApplicationClosing;
        protected virtual void OnApplicationClosing()
        {
            ApplicationClosing?.Invoke(this, EventArgs.Empty);
        }

        #endregion

        #region Implements IWinFormManagerCallback

        /// <summary>
        /// Each callback only wraps the received data in event arguments and raises the matching
        /// event on the calling thread.
        /// </summary>
        public void FormOpening(WinFormControlBaseData winFormControlBase)
        {
            OnOpeningForm(new FormsEventArgs { WinFormControlBase = winFormControlBase });
        }

        public void FormClosing(WinFormControlBaseData winFormControlBase)
        {
            OnClosingForm(new FormsEventArgs { WinFormControlBase = winFormControlBase });
        }

        public void DialogOpening( DialogBoxData dialogBoxData)
        {
            OnOpeningDialog(new MsgBoxEventArgs {DialogBox = dialogBoxData});
        }

        public void ApplicationExiting()
        {
            OnApplicationClosing();
        }

        #endregion

        #region Implement IDisposable

        /// <summary>
        /// Closing a faulted channel throws, so a faulted channel is aborted instead. A close that
        /// fails with a communication or timeout error is aborted too, and the field is cleared in
        /// every case.
        /// </summary>
        public void Dispose()
        {
            if ((_winFormClientProxy) !=null)
            {
                var channel = (ICommunicationObject)_winFormClientProxy;
                try
                {
                    if (channel.State == CommunicationState.Faulted)
                        channel.Abort();
                    else
                        ((IDisposable)_winFormClientProxy).Dispose();
                }
                catch (CommunicationException)
                {
                    channel.Abort();
                }
                catch (TimeoutException)
                {
                    channel.Abort();
                }
                finally
                {
                    _winFormClientProxy = null;
                }
            }
        }

        #endregion
    }

    public class FormsEventArgs:AlraLioRecordEventArgs
    {
        public WinFormControlBaseData WinFormControlBase { get; set; }
    }

    public class MsgBoxEventArgs : AlraLioRecordEventArgs
    {
        public DialogBoxData DialogBox { get; set; }
    }

    /// <summary>
    /// Base for the record event payloads; RecordData is not set anywhere in this class.
    /// </summary>
    public abstract class AlraLioRecordEventArgs : EventArgs
    {
        protected AlraLioRecordEventArgs()
        {
        }

        public object RecordData { get; set; }
    }
}
