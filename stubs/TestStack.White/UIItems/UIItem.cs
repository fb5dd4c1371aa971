// Stand-in for TestStack.White's UIItem (package not served here): an item wrapping its UI
// Automation element.
using System.Windows.Automation;

namespace TestStack.White.UIItems
{
    public class UIItem
    {
        public UIItem(AutomationElement automationElement)
        {
            AutomationElement = automationElement;
        }

        public AutomationElement AutomationElement { get; private set; }

        public virtual void Focus()
        {
            AutomationElement.SetFocus();
        }
    }
}
