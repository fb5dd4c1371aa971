// Stand-in for TestStack.White's Window (package not served here): its title and the lookup of an
// item inside it.
using System;
using System.Windows.Automation;
using TestStack.White.UIItems.Finders;

namespace TestStack.White.UIItems.WindowItems
{
    public class Window : UIItem
    {
        public Window(AutomationElement automationElement) : base(automationElement)
        {
        }

        public string Title
        {
            get { return AutomationElement.Current.Name; }
        }

        /// <summary>
        /// The first descendant matching the criteria; throws when there is none, as White does.
        /// </summary>
        public T Get<T>(SearchCriteria searchCriteria) where T : UIItem
        {
            var element = AutomationElement.FindFirst(TreeScope.Descendants, searchCriteria.Condition);
            if (element == null)
                throw new ElementNotAvailableException("Item not found in window '" + Title + "'.");

            return (T)Activator.CreateInstance(typeof(T), element);
        }
    }
}
