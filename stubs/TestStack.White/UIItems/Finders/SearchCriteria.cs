// Stand-in for TestStack.White's SearchCriteria (package not served here): control type and
// automation id, combined into a UI Automation condition.
using System.Windows.Automation;

namespace TestStack.White.UIItems.Finders
{
    public class SearchCriteria
    {
        private SearchCriteria(Condition condition)
        {
            Condition = condition;
        }

        internal Condition Condition { get; private set; }

        public static SearchCriteria ByControlType(ControlType controlType)
        {
            return new SearchCriteria(new PropertyCondition(AutomationElement.ControlTypeProperty, controlType));
        }

        public SearchCriteria AndAutomationId(string automationId)
        {
            return new SearchCriteria(new AndCondition(Condition,
                new PropertyCondition(AutomationElement.AutomationIdProperty, automationId)));
        }
    }
}
