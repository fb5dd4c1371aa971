// Stand-in for TestStack.White's Button (package not served here).
using System.Windows.Automation;

namespace TestStack.White.UIItems
{
    public class Button : UIItem
    {
        public Button(AutomationElement automationElement) : base(automationElement)
        {
        }
    }
}
