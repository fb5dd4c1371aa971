using Microsoft.AspNetCore.SignalR;
using System.Threading.Tasks;

namespace AlraLio.Engine.WinFormsRecorder
{
    /// <summary>
    /// Holds the hub context so events can reach clients outside any hub call.
    /// </summary>
    public class HubEventEmitter
    {
        private IHubContext<ScriptRecordHub> _hubContext;

        public HubEventEmitter(IHubContext<ScriptRecordHub> hubContext)
        {
            _hubContext = hubContext;
        }

        /// <summary>
        /// Sends the named event (an <see cref="IScriptRecordEvents"/> member) to every connected client.
        /// </summary>
        public Task EmitAsync(string eventName, params object[] args)
        {
            return _hubContext.Clients.All.SendCoreAsync(eventName, args);
        }
    }
}
