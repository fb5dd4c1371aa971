/*
 * Exposes a reentrant WCF service, one instance for all calls, that drives a WinForms application
 * under test. It forwards form and dialog events from its monitors to the current client callback,
 * and carries out actions, form switches and closes through a WinForm engine. Form and dialog
 * state lives in the two monitors. Their property setters attach the event handlers, so events
 * reach the callback only from monitors assigned through those setters. Actions run by raising the
 * Execute event, whose handler writes the result into WinFormManagerEventArgs. Many public calls
 * first refresh the stored callback from the current operation context, falling back to
 * NullCallback outside WCF.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.ComponentModel.Composition;
using System.ServiceModel;
using System.Threading.Tasks;
using AlraLio.Core.Contracts;
using AlraLio.Core.Common;
using AlraLio.Core.Common.Exceptions;
using AlraLio.Common.Contracts;
using AlraLio.Common.Contracts.DataContracts;
using AlraLio.Business.Common;
using AlraLio.Business.Contracts;
using AlraLio.WinForms.Monitors;
using AlraLio.Business.Contracts.Compilation.Input;

namespace AlraLio.Business.Managers
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single,
                     ConcurrencyMode = ConcurrencyMode.Reentrant,
                     IncludeExceptionDetailInFaults = true)]
    public class WinFormManager : ManagerBase, IWinFormManagerService
    {
        [Import]
        private IBusinessEngineFactory _businessEngineFactory;
        private FormMonitor _formMonitor;
        /// <summary>
        /// Event handlers and CloseForm's exit notice use whichever callback StoreCallback stored
        /// last, not necessarily the one belonging to the client whose action raised the event.
        /// </summary>
        private IWinFormManagerCallback _callback;
        private DialogMonitor _dialogMonitor;
        /// <summary>
        /// Set only by the processId constructor and returned unchanged by GetAppAgainsTestPid.
        /// </summary>
        private int _processId;

        public FormMonitor FormMonitor
        {
            // Creates a monitor on first read but subscribes to none of its events; only the
            // setter wires the handlers.
            get => _formMonitor ?? (_formMonitor = new FormMonitor());

            set
            {
                _formMonitor = value;
                // Handlers are added on each assignment, so assigning the same monitor twice
                // delivers every event twice.
                _formMonitor.FormOpening += _formMonitor_FormOpening;
                _formMonitor.FormClosing += _formMonitor_FormClosing;
            }
        }

        public DialogMonitor DialogMonitor
        {
            get => _dialogMonitor ?? (_dialogMonitor = new DialogMonitor());

            set
            {
                _dialogMonitor = value;
                // Raised dialogs are pushed to the callback as they appear, and they are also
                // queued in DialogsRaised for the MessageBox overload of ExecuteAction.
                _dialogMonitor.MesssageBoxRaising += _dialogMonitor_MesssageBoxRaising;
            }
        }

        public event EventHandler<WinFormManagerEventArgs> Execute;

        protected virtual void OnExecute(WinFormManagerEventArgs e)
        {
            // When no handler is subscribed, the args keep a null WinFormActionResultBase.
            Execute?.Invoke(this, e);
        }

        public WinFormManager(int processId)
        {
            _processId = processId;
            // Storing the callback here gives events raised before any service call a target;
            // outside WCF that target is NullCallback.
            StoreCallback();
        }

        public WinFormManager(IBusinessEngineFactory businessEngineFactory)
        {
            // This constructor stores no callback, so _callback stays null until a public call
            // runs StoreCallback.
            _businessEngineFactory = businessEngineFactory;
        }

        void _dialogMonitor_MesssageBoxRaising(object sender, DialogMonitorEventArgs e)
        {
            // Sends the callback a clone of the dialog data rather than the monitor's own object.
            ExecuteThreadSafe(() => _callback.DialogOpening((DialogBoxData)e.DialogBox.Clone()));
        }

        void _formMonitor_FormClosing(object sender, FormMonitorEventArgs e)
        {
            ExecuteThreadSafe(() => _callback.FormClosing(e.FormManager.WinFormControlBase));
        }

        void _formMonitor_FormOpening(object sender, FormMonitorEventArgs e)
        {
            ExecuteThreadSafe(() => _callback.FormOpening(e.FormManager.WinFormControlBase));
        }

        /// <summary>
        /// Refreshes the callback so the caller receives the following form events, and returns the
        /// last known form, or null before any form has opened.
        /// </summary>
        public WinFormControlBaseData StartRecording()
        {
            StoreCallback();
            return FormMonitor.GetLast()?.WinFormControlBase;
        }

        public WinFormActionResultBaseData ExecuteAction(WinFormActionParams winFormActionParams, int timeout)
        {
            // Dialogs left in the queue from earlier actions are dropped, so a later MessageBox
            // action only sees dialogs raised from this action onwards.
            _dialogMonitor.DialogsRaised.Clear();
            StoreCallback();

            var winFormEngine = _businessEngineFactory.GetBusinessEngine<IWinFormEngine>();
            // The action must be a WinFormActionData; any other type makes actionData null, and
            // the next line throws.
            var actionData = winFormActionParams.Action as WinFormActionData;
            // A false result means the action's form did not become available within timeout. The
            // action then ends with ErrorFormNotFound, and the log holds the control and the
            // current form list.
            var mustWaitForFormOpening = winFormEngine.WaitForFormAvailability(_formMonitor, actionData.WinFormControlBase.OnFormName, timeout);

            if (!mustWaitForFormOpening)
                return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorFormNotFound,
                                                       "O Form desta ação não foi encontrado." + GetClickLogInfo(actionData.WinFormControlBase) + GetFullLogInfo());

            var result = InternalExecuteAction(winFormActionParams);

            // A result that applied nothing (ActionNotFound: neither success nor error) leads to a
            // five-second pause and a second run, and only the second result is returned; a failed
            // or successful first run is returned without a retry.
            if (result.WinFormActionResult == WinFormActionResultEnum.ActionNotFound)
            {
                System.Threading.Thread.Sleep(5000);
                result = InternalExecuteAction(winFormActionParams);
            }

            // Only the final result's log gets the clicked control and the ordered form list
            // appended; the log of a discarded first run is lost.
            result.Log += GetClickLogInfo(actionData.WinFormControlBase) + GetFullLogInfo();

            if (result.IsError)
            {
                // On error the log is extended with every control name found in the action's form,
                // searched recursively.
                GetDataLogWhenError(result, actionData);
            }

            return result;
        }

        private void GetDataLogWhenError(WinFormActionResultBaseData actionResult, WinFormActionData action)
        {
            try
            {
                FormManager formFound = _formMonitor.GetForm(action.WinFormControlBase.OnFormName);
                List<string> controlsNames = new List<string>();
                GetControlsNamesList(formFound.WinFormControlBase.AutomationControls, controlsNames);
                var controlsNamesString = string.Join("; ", controlsNames);

                actionResult.Log += $". Controles encontrados no form [{action.WinFormControlBase.OnFormName}]:[{controlsNamesString}]";
            }
            catch (NotFoundException) { }
        }

        /// <summary>
        /// Names are added level by level: all direct children first, then each child's subtree.
        /// For example, children A (holding A1) and B give "A; B; A1".
        /// </summary>
        private void GetControlsNamesList(IEnumerable<WinFormControlBaseData> controls, List<string> controlsNames)
        {
            controlsNames.AddRange(controls.Select(x => x.Name).ToList());
            foreach (var control in controls)
            {
                GetControlsNamesList(control.AutomationControls, controlsNames);
            }
        }

        public WinFormActionResultBaseData ExecuteAction(MessageBoxActionData messageBoxActionData)
        {
            var winFormEngine = _businessEngineFactory.GetBusinessEngine<IWinFormEngine>();
            var mustWaitForDialogRaising = winFormEngine.WaitForDialogAvailability(_dialogMonitor, messageBoxActionData.DialogBoxData);

            // Fails when the wait returns false, or when no dialog is queued even after the wait.
            if (!mustWaitForDialogRaising || !_dialogMonitor.DialogsRaised.Any())
                return new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorDialogNotFound,
                                                       "O Dialog desta ação não foi encontrado.");

            // The caller's chosen DialogResult and FileName are kept. The oldest queued dialog
            // then replaces the request's dialog data, and the kept choices are copied onto it, so
            // the action targets the dialog actually raised, answered as requested.
            var dr = messageBoxActionData.DialogBoxData.DialogResult;
            var fn = messageBoxActionData.DialogBoxData.FileName;

            messageBoxActionData.DialogBoxData = _dialogMonitor.DialogsRaised.Dequeue();
            messageBoxActionData.DialogBoxData.DialogResult = dr;
            messageBoxActionData.DialogBoxData.FileName = fn;

            return InternalExecuteAction(new WinFormActionParams { Action = messageBoxActionData });
        }

        private string GetClickLogInfo(WinFormControlBaseData control)
        {
            return $" Componente a ser clicado: [{control.Name}]. Form do componente: [{control.OnFormName}].";
        }

        private string GetFullLogInfo()
        {
            // Forms are listed by FormIndex, for example "Nome do Form: Main, Ordem: 0 | Nome do
            // Form: Login, Ordem: 1", with an empty list when no form is tracked.
            var forms = _formMonitor.AllForms.OrderBy(x => x.FormIndex).Select(f => string.Format("Nome do Form: {0}, Ordem: {1}", f.FormName, f.FormIndex));
            return $" Status atual da aplicação (Forms e Ordenação): " + string.Join(" | ", forms);
        }

        public IEnumerable<FormInfo> GetAllForms()
        {
            StoreCallback();
            var winFormEngine = _businessEngineFactory.GetBusinessEngine<IWinFormEngine>();
            return winFormEngine.GetAllForms(_formMonitor);
        }

        public WinFormActionResultWithData ChangeCurrentForm(string formNameToBeCurrent, int timeout)
        {
            var winFormEngine = _businessEngineFactory.GetBusinessEngine<IWinFormEngine>();
            var mustWaitForFormOpening = winFormEngine.WaitForFormAvailability(_formMonitor, formNameToBeCurrent, timeout);

            if (!mustWaitForFormOpening)
                return new WinFormActionResultWithData(WinFormActionResultEnum.ErrorFormNotFound,
                                                    "O Form desta ação não foi encontrado." + "Nome do Form: " + formNameToBeCurrent + "." + GetFullLogInfo());

            return winFormEngine.ChangeCurrentForm(_formMonitor, formNameToBeCurrent);
        }

        public WinFormActionResultWithData CloseForm(string formNameToBeClosed, int timeout)
        {
            var winFormEngine = _businessEngineFactory.GetBusinessEngine<IWinFormEngine>();
            var mustWaitForFormOpening = winFormEngine.WaitForFormAvailability(_formMonitor, formNameToBeClosed, timeout);

            if (!mustWaitForFormOpening)
                return new WinFormActionResultWithData(WinFormActionResultEnum.ErrorFormNotFound,
                                                    $"Form {formNameToBeClosed} não foi encontrado para ser fechado");
            var response = winFormEngine.CloseForm(_formMonitor, formNameToBeClosed);

            // When the close returns no control data, a background task waits two seconds and then
            // calls ApplicationExiting on the stored callback. The response is returned without
            // waiting for it.
            if (response.WinFormControlBaseData == null)
                Task.Run(() =>
                {
                    System.Threading.Thread.Sleep(2_000);
                    _callback.ApplicationExiting();
                });

            return response;
        }

        private WinFormActionResultBaseData InternalExecuteAction(WinFormActionParams winFormActionParams)
        {
            // The lambda returns whatever the Execute handler stored in the args, and null if no
            // handler set a result.
            var result = ExecuteFaultHandledOperation<WinFormActionResultBaseData>(() => 
            {
                var winFormManagerEventArgs = new WinFormManagerEventArgs(winFormActionParams);
                OnExecute(winFormManagerEventArgs);

                return winFormManagerEventArgs.WinFormActionResultBase;
            });

            return result;
        }

        public int GetAppAgainsTestPid()
        {
            return _processId;
        }

        public WinFormActionResultWithData GetFormContent(string formName)
        {
            StoreCallback();
            var winFormEngine = _businessEngineFactory.GetBusinessEngine<IWinFormEngine>();

            return winFormEngine.GetFormContent(_formMonitor, formName);
        }

        private void StoreCallback()
        {
            // Este código existe para que seja possível utilizar este serviço Wcf via proxy sem callback.
            if (OperationContext.Current == null)
            {
                // Outside WCF an already stored callback is kept, so a client callback captured on
                // an earlier call stays in use; NullCallback is only the first fallback.
                if (_callback == null)
                    _callback = new NullCallback();
            }
            else
                _callback = OperationContext.Current.GetCallbackChannel<IWinFormManagerCallback>();
        }

        public WinFormActionResultWithData RefreshCurrentForm()
        {
            var winFormEngine = _businessEngineFactory.GetBusinessEngine<IWinFormEngine>();
            // Before any form has opened, GetLast gives null, and the engine is asked for the
            // content of an empty form name.
            var last = _formMonitor.GetLast();
            string formName = string.Empty;
            if (last != null)
                formName = last.FormName;

            return winFormEngine.GetFormContent(_formMonitor, formName);
        }

        public WinFormActionResultWithData OpenRMSAction(string rmsActionName, IEnumerable<KeyValuePair<string, string>> rmsActionParameters)
        {
            try
            {
                // RM.exe is started through the shell with the service's base directory as working
                // directory.
                var rmExePath = AppDomain.CurrentDomain.BaseDirectory;
                var arguments = $@"runact={rmsActionName}";

                // Builds runact=<name>?k1:v1&k2:v2, with no "&" after the last pair; with no
                // parameters the argument is just runact=<name>. For example, name Open with pairs
                // (id,5) and (x,a) gives runact=Open?id:5&x:a.
                if (rmsActionParameters.Any())
                {
                    var parameters = rmsActionParameters.ToArray();
                    arguments = arguments + "?";

                    for (int i = 0; i < parameters.Length; i++)
                    {
                        arguments = $@"{arguments}{parameters[i].Key}:{parameters[i].Value}";
                        arguments = arguments + ((i == parameters.Length - 1) ? "" : "&");
                    }
                }

                System.Diagnostics.ProcessStartInfo start = new System.Diagnostics.ProcessStartInfo
                {
                    FileName = @"RM.exe",
                    UseShellExecute = true,
                    WorkingDirectory = rmExePath,
                    Arguments = QuoteArgument(arguments)
                };
                System.Diagnostics.Process.Start(start);

                // Success is reported after a fixed five-second wait, without checking what the
                // started process did.
                System.Threading.Thread.Sleep(TimeSpan.FromSeconds(5));

                return new WinFormActionResultWithData(WinFormActionResultEnum.SuccessOpenRMSAction);
            }
            catch (Exception ex)
            {
                // Any exception from building the arguments or starting the process becomes
                // ErrorOpenRMSAction carrying the exception message.
                return new WinFormActionResultWithData(WinFormActionResultEnum.ErrorOpenRMSAction, ex.Message);
            }
        }

        /// <summary>
        /// Wraps the argument in double quotes so that the Windows command-line parser reads it
        /// back unchanged as one argument. Backslashes are doubled only where they come before a
        /// quote, including the closing quote. For example, a\"b becomes "a\\\"b", a\b stays "a\b",
        /// and a trailing backslash as in a\ becomes "a\\".
        /// </summary>
        private static string QuoteArgument(string argument)
        {
            var builder = new StringBuilder("\"");
            int backslashes = 0;

            foreach (char c in argument)
            {
                // Backslashes are held back until the next other character shows whether they come
                // before a quote.
                if (c == '\\')
                {
                    backslashes++;
                    continue;
                }

                if (c == '"')
                    builder.Append('\\', backslashes * 2 + 1);
                else
                    builder.Append('\\', backslashes);

                builder.Append(c);
                backslashes = 0;
            }

            // Backslashes left at the end come before the closing quote, so they are doubled to
            // keep that quote from being escaped.
            builder.Append('\\', backslashes * 2);
            builder.Append('"');
            return builder.ToString();
        }
    }
}
