/*
 * Carries out single automation actions against a WinFormManagerServiceClient and converts each
 * service reply into an engine result. The client is null until StartNew runs, so StartNew must
 * come before every action call. Each later StartNew disposes the previous client and creates a
 * new one, and one overload also wires form-opening and form-closing callbacks. The general
 * ExecuteAsync turns the timeout from seconds to milliseconds and dispatches on the input's
 * interface to a typed overload, while delays run locally without calling the service.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using AlraLio.Engine.WinForms.Abstractions;
using AlraLio.Engine.WinForms.Extensions;
using WinFormsApi;

namespace AlraLio.Engine.WinForms
{
    public class WinFormsActionExecutor :
        IWinFormsActionExecutor<IWinFormsFormActionInput>,
        IWinFormsActionExecutor<IWinFormsLeftClicksActionInput>,
        IWinFormsActionExecutor<IWinFormsMessageBoxActionInput>,
        IWinFormsActionExecutor<IWinFormsSetTextActionInput>
    {
        private IWinFormManagerService _winformApi;
        private readonly bool _isApplicationExiting;

        /// <summary>
        /// Disposes the current client only when it implements IDisposable; the first call finds
        /// null and just creates the client.
        /// </summary>
        public void StartNew()
        {
            try
            {
                (_winformApi as IDisposable)?.Dispose();
            }
            catch (Exception)
            {
                // A client that can no longer close cleanly is simply replaced.
            }
            _winformApi = new WinFormManagerServiceClient();
        }

        /// <summary>
        /// The cast is valid because StartNew has just stored a WinFormManagerServiceClient. The
        /// handlers pass on only the form name, and a later StartNew drops them along with the old
        /// client.
        /// </summary>
        public void StartNew(Action<string> onFormOpening, Action<string> onFormClosing)
        {
            StartNew();
            ((WinFormManagerServiceClient)_winformApi).FormOpeningReceived += (_, args) => onFormOpening(args.winFormControlBase.OnFormName);
            ((WinFormManagerServiceClient)_winformApi).FormClosingReceived += (_, args) => onFormClosing(args.winFormControlBase.OnFormName);
        }

        public async Task<IWinFormsActionResult> ExecuteAsync(
            IWinFormsActionInput input,
            int timeout)
        {
            if (_isApplicationExiting)
                throw new ApplicationException("Application is existing and can't procede with the action.");

            // Timeouts arrive in seconds, so 30 becomes 30000 ms for the typed overloads.
            var timeoutMilliseconds = timeout * 1000;

            // The checks run in order, so an input implementing several of these interfaces goes
            // to the first match.
            if (input is IWinFormsLeftClicksActionInput actionLeftClicksInput)
                return await ExecuteAsync(
                actionLeftClicksInput,
                timeoutMilliseconds);

            if (input is IWinFormsFormActionInput actionFormInput)
                return await ExecuteAsync(actionFormInput, timeoutMilliseconds);

            if (input is IWinFormsMessageBoxActionInput actionMessageBoxInput)
                return await ExecuteAsync(actionMessageBoxInput, timeoutMilliseconds);

            if (input is IWinFormsSetTextActionInput actionSetTextInput)
                return await ExecuteAsync(actionSetTextInput, timeoutMilliseconds);

            // A delay action waits its own Timeout and ignores the timeout passed in.
            if (input is IWinFormsTimeoutActionInput actionTimeoutInput)
                return await ExecuteAsync(actionTimeoutInput);

            // An input matching none of the interfaces throws NotImplementedException.
            throw new NotImplementedException();
        }

        public async Task<IWinFormsActionResult> ExecuteAsync(
            IWinFormsLeftClicksActionInput input,
            int timeout)
        {
            // Clicks are sent as general action parameters, with the timeout already converted to
            // milliseconds by the dispatcher.
            var resultApi = await _winformApi.ExecuteActionWinFormAsync(input.ToWinFormActionParams(), timeout);
            return resultApi.ToWinFormsActionResult();
        }

        /// <summary>
        /// Close and GoToForm hand the timeout to the service, Refresh does not take it, and any
        /// other Behavior throws NotImplementedException.
        /// </summary>
        public async Task<IWinFormsActionResult> ExecuteAsync(
              IWinFormsFormActionInput input,
              int timeout)
        {
            switch (input.Behavior)
            {
                case FormBehavior.Close:
                    {
                        return await ExecuteCloseFormAsync(input, timeout);
                    }
                case FormBehavior.GoToForm:
                    {
                        return await ExecuteGoToFormAsync(input, timeout);
                    }
                case FormBehavior.Refresh:
                    {
                        return await ExecuteRefreshFormAsync(input);
                    }
                default:
                    {
                        throw new NotImplementedException();
                    }
            }
        }

        private async Task<IWinFormsActionResult> ExecuteCloseFormAsync(
            IWinFormsFormActionInput input,
            int timeout)
        {
            var resultApi = await _winformApi.CloseFormAsync(input.TargetName, timeout);
            return resultApi.ToWinFormsActionResult();
        }

        private async Task<IWinFormsActionResult> ExecuteGoToFormAsync(
           IWinFormsFormActionInput input,
           int timeout)
        {
            var result = await _winformApi.ChangeCurrentFormAsync(input.TargetName, timeout);
            return result.ToWinFormsActionResult();
        }

        private async Task<IWinFormsActionResult> ExecuteRefreshFormAsync(
            IWinFormsFormActionInput input)
        {
            var result = await _winformApi.GetFormContentAsync(input.TargetName);
            return result.ToWinFormsActionResult();
        }


        /// <summary>
        /// The timeout parameter is not passed to the message-box call.
        /// </summary>
        public async Task<IWinFormsActionResult> ExecuteAsync(
            IWinFormsMessageBoxActionInput input,
            int timeout)
        {
            var windowControlBase = input.ToMessageBoxActionData();

            var resultApi = await _winformApi.ExecuteActionMsgBoxAsync(windowControlBase);
            return resultApi.ToWinFormsActionResult();
        }

        public async Task<IWinFormsActionResult> ExecuteAsync(
            IWinFormsSetTextActionInput input,
            int timeout)
        {

            // The text and the converted control are wrapped as SetText data and sent through the
            // same action call used for clicks.
            var winFormTypeTextActionData = new WinFormTypeTextActionData
            {
                Text = input.Text,
                WinFormControlBase = input.Control.ToApiControl(),
                WinFormAction = WinFormAction.SetText
            };

            return (await _winformApi
               .ExecuteActionWinFormAsync(input.ToWinFormActionParams(winFormTypeTextActionData), timeout))
               .ToWinFormsActionResult();
        }

        public void Dispose()
        {
        }

        /// <summary>
        /// Timeout is in seconds, so 2 waits 2000 ms. An exception from the delay, such as the
        /// ArgumentOutOfRangeException Task.Delay throws for -2 (giving -2000 ms), becomes an error
        /// result instead of propagating.
        /// </summary>
        public async Task<IWinFormsActionResult> ExecuteAsync(
            IWinFormsTimeoutActionInput input)
        {
            try
            {
                await Task.Delay(input.Timeout * 1000);
                return new WinFormsActionResult
                {
                    Log = $"Delay de {input.Timeout} segundo(s) executado com sucesso",
                    IsError = false,
                    ActionCommandResult = "SuccessActionTimeout"
                };
            }
            catch (Exception ex)
            {
                return new WinFormsActionResult
                {
                    Log = ex.Message,
                    IsError = true,
                    ActionCommandResult = "ErrorActionTimeout"
                };
            }
        }

        /// <summary>
        /// Reads a form's content through the same service call the Refresh behavior uses.
        /// </summary>
        public async Task<IWinFormsActionResult> GetFormContentAsync(string formName)
        {
            var winformsApiResult = await _winformApi.GetFormContentAsync(formName);
            return winformsApiResult.ToWinFormsActionResult();
        }

        /// <summary>
        /// Each service form is copied into the engine's own FormInfo, keeping its name, text and
        /// index in the service's order.
        /// </summary>
        public async Task<Abstractions.FormInfo[]> GetAllFormsAsync()
        {
            var winformsApiResult = await _winformApi.GetAllFormsAsync();
            return winformsApiResult.Select(x => new Abstractions.FormInfo
            {
                Name = x.Name,
                Text = x.Text,
                Index = x.Index
            }).ToArray();
        }
    }
}
