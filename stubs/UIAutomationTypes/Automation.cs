// Stand-in for Windows' UIAutomationTypes (not in Mono): the identifier, event and exception types
// that AlraLio.WinForms, AlraLio.Common.Contracts and the TestStack.White stand-in name. There is no UI Automation provider under
// Mono/X11, so no event is ever raised.
namespace System.Windows.Automation
{
    public class AutomationEvent
    {
    }

    public class AutomationProperty
    {
    }

    public class AutomationPattern
    {
    }

    public class ControlType
    {
        public static readonly ControlType Button = new ControlType();
        public static readonly ControlType ComboBox = new ControlType();
        public static readonly ControlType Text = new ControlType();
        public static readonly ControlType TitleBar = new ControlType();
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

    public class ElementNotAvailableException : InvalidOperationException
    {
        public ElementNotAvailableException(string message) : base(message)
        {
        }
    }
}
