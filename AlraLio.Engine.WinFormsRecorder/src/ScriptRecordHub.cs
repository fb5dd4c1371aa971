/*
 * Exposes WinForms automation to SignalR clients. Each action call builds an action input, waits
 * if asked, hands the input to the injected IWinFormsActionExecutor and casts its result to
 * WinFormsActionResult. On every connection the executor's StartNew is called with callbacks that
 * broadcast form opening and closing to all clients through the hub context. Control descriptions
 * come in as JSON and are deserialized before use. Processes named RM are listed as selectable
 * apps.
 */
using Microsoft.AspNetCore.SignalR;
using System;
using System.Diagnostics;
using System.Linq;
using System.ServiceModel;
using System.Threading.Tasks;
using AlraLio.Domain.Activities.WinForms.Entities;
using AlraLio.Engine.WinForms.Abstractions;
using AlraLio.Engine.WinForms.Abstractions.Controls;

namespace AlraLio.Engine.WinFormsRecorder
{
    /// <summary>
    /// Hub&lt;IScriptRecordEvents&gt; types the client callbacks, while IScripRecordActions is the
    /// surface that clients invoke.
    /// </summary>
    public class ScriptRecordHub : Hub<IScriptRecordEvents>, IScripRecordActions
    {
        private readonly IWinFormsActionExecutor _actionExecutor;
        /// <summary>
        /// SignalR hub instances are short-lived per invocation, so callbacks that fire later send
        /// through this injected context rather than the hub's own Clients.
        /// </summary>
        private readonly IHubContext<ScriptRecordHub> _context;

        public ScriptRecordHub(IWinFormsActionExecutor actionExecutor, IHubContext<ScriptRecordHub> context)
        {
            _actionExecutor = actionExecutor ?? throw new ArgumentNullException(nameof(actionExecutor));
            _context = context ?? throw new ArgumentNullException(nameof(context));
        }

        public override Task OnConnectedAsync()
        {
            // This runs on each new connection, so each client that connects triggers StartNew
            // again, and the events go to every client, not only the one that connected.
            _actionExecutor.StartNew(
                onFormOpening: async formName =>
                {
                    await NotifyClientAsync(nameof(IScriptRecordEvents.FormOpening), formName);
                },
                onFormClosing: async formName =>
                {
                    await NotifyClientAsync(nameof(IScriptRecordEvents.FormClosing), formName);
                });

            return base.OnConnectedAsync();
        }

        /// <summary>
        /// methodName is an IScriptRecordEvents member name taken with nameof, so clients receive
        /// the event under that name.
        /// </summary>
        private async Task NotifyClientAsync<T>(string methodName, T args)
        {
            await _context.Clients.All.SendAsync(methodName, args);
        }
        public async Task<WinFormsActionResult> ExecuteLeftClick(LeftClicksBehavior behavior, string controlJson, int timeoutBetweenActions = 0, int timeoutBetweenWindows = 0)
        {
            var control = controlJson.Deserialize<WinFormsControl>();
            var action = new WinFormsLeftClicksAction
            {
                Behavior = behavior,
                Control = control
            };

            return await ExecuteActionAsync(action, timeoutBetweenActions, timeoutBetweenWindows);
        }

        public async Task<WinFormsActionResult> ExecuteSetText(string text, string controlJson, int timeoutBetweenActions = 0, int timeoutBetweenWindows = 0)
        {
            var control = controlJson.Deserialize<WinFormsControl>();
            var action = new WinFormsSetTextAction
            {
                Text = text,
                Control = control
            };

            return await ExecuteActionAsync(action, timeoutBetweenActions, timeoutBetweenWindows);
        }

        public async Task<WinFormsActionResult> ExecuteAction(WinFormsFormAction action, int timeoutBetweenActions = 0, int timeoutBetweenWindows = 0)
        {
            return await ExecuteActionAsync(action, timeoutBetweenActions, timeoutBetweenWindows);
        }

        public Task<AvailableApps[]> GetAvailableApps()
        {
            // Only processes whose name is exactly RM are offered, each mapped to its id, process
            // name and main module file path.
            var processes = Process.GetProcessesByName("RM");

            if (processes.Any())
                return Task.FromResult(
                    processes
                        .Select(x => new AvailableApps
                        {
                            PID = x.Id,
                            Name = x.ProcessName,
                            Path = x.MainModule.FileName,
                        })
                        .ToArray()
                );

            // With no match an empty array is returned, not null.
            return Task.FromResult(Enumerable.Empty<AvailableApps>().ToArray());
        }

        public async Task<WinFormsActionResult> GetFormContent(string formName)
        {
            var result = await _actionExecutor.GetFormContentAsync(formName);

            // The executor result is cast the same way as in ExecuteActionAsync.
            return (WinFormsActionResult)result;
        }

        public async Task<FormInfo[]> GetAllForms()
        {
            try
            {
                return await _actionExecutor.GetAllFormsAsync();
            }
            catch (EndpointNotFoundException ex)
            {
                throw new InvalidOperationException("Não foi encontrada uma aplicação para testes. " + ex.Message);
            }
        }

        private async Task<WinFormsActionResult> ExecuteActionAsync(IWinFormsActionInput action, int timeoutBetweenActions = 0, int timeoutBetweenWindows = 0)
        {
            // timeoutBetweenActions is in seconds, so 3 gives Task.Delay(3000) and 0 gives no
            // wait; any negative value makes Task.Delay throw.
            await Task.Delay(timeoutBetweenActions * 1000);

            // timeoutBetweenWindows is passed through as received, and its unit is left to the
            // executor.
            var result = await _actionExecutor.ExecuteAsync(action, timeoutBetweenWindows);

            return (WinFormsActionResult)result;
        }

        public async Task<WinFormsActionResult> ExecuteTimeout(int timeout, int timeoutBetweenActions = 0, int timeoutBetweenWindows = 0)
        {
            // Timeout belongs to the action itself and is separate from the pre-delay given by
            // timeoutBetweenActions.
            var action = new WinFormsTimeoutAction
            {
                Timeout = timeout
            };

            return await ExecuteActionAsync(action, timeoutBetweenActions, timeoutBetweenWindows);
        }
    }
}
