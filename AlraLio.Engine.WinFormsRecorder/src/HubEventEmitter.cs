/*
 * Stores the SignalR hub context of ScriptRecordHub that the constructor receives.
 */
using Microsoft.AspNetCore.SignalR;

namespace AlraLio.Engine.WinFormsRecorder
{
    public class HubEventEmitter
    {
        private IHubContext<ScriptRecordHub> _hubContext;

        public HubEventEmitter(IHubContext<ScriptRecordHub> hubContext)
        {
            _hubContext = hubContext;
        }
    }
}
