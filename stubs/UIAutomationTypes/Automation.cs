// Stand-in for Windows' UIAutomationTypes (not in Mono): the event types that 040's DialogMonitor
// subscribes with. There is no UI Automation provider under Mono/X11, so no event is ever raised.
namespace System.Windows.Automation
{
    public class AutomationEvent
    {
    }

    public class AutomationEventArgs : EventArgs
    {
    }

    public delegate void AutomationEventHandler(object sender, AutomationEventArgs e);

    [Flags]
    public enum TreeScope
    {
        Element = 1,
        Children = 2,
        Descendants = 4,
        Parent = 8,
        Ancestors = 16,
        Subtree = Element | Children | Descendants
    }
}
