// Stand-in for TestStack.White's Application (package not served here): attaching to a running
// process and listing its top-level windows. The dialogs looked for are native (#32770) windows,
// which WinForms' OpenForms does not list, so the windows are read through UI Automation, as
// White itself does.
using System.Collections.Generic;
using System.Linq;
using System.Windows.Automation;
using TestStack.White.UIItems.WindowItems;

namespace TestStack.White
{
    public class Application
    {
        private readonly int _processId;

        private Application(int processId)
        {
            _processId = processId;
        }

        public static Application Attach(int processId)
        {
            return new Application(processId);
        }

        public List<Window> GetWindows()
        {
            return AutomationElement.RootElement
                .FindAll(TreeScope.Children, new PropertyCondition(AutomationElement.ProcessIdProperty, _processId))
                .Cast<AutomationElement>()
                .Select(element => new Window(element))
                .ToList();
        }
    }
}
