// Stand-in for Windows' UIAutomationClient (not in Mono): the members that 032's DialogBoxData and
// 040's DialogMonitor need to load and start. Under Mono/X11 there is no UI Automation provider:
// handlers are kept but never raised, so native dialogs are not reported.
using System.Collections.Generic;

namespace System.Windows.Automation
{
    public sealed class AutomationElement
    {
        public static AutomationElement RootElement { get; } = new AutomationElement();
    }

    public static class Automation
    {
        private static readonly List<AutomationEventHandler> Handlers = new List<AutomationEventHandler>();

        public static void AddAutomationEventHandler(AutomationEvent eventId, AutomationElement element, TreeScope scope, AutomationEventHandler eventHandler)
        {
            lock (Handlers)
                Handlers.Add(eventHandler);
        }

        public static void RemoveAllEventHandlers()
        {
            lock (Handlers)
                Handlers.Clear();
        }
    }

    public static class WindowPattern
    {
        public static readonly AutomationEvent WindowOpenedEvent = new AutomationEvent();
    }
}
