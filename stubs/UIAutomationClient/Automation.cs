// Stand-in for Windows' UIAutomationClient (not in Mono): the members that AlraLio.Common.Contracts's DialogBoxData,
// AlraLio.WinForms's DialogMonitor/MessageBoxExtensions and the TestStack.White stand-in name. Under Mono/X11
// there is no UI Automation provider: the desktop root has no descendants, and handlers are kept
// but never raised, so native dialogs are not reported.
using System.Collections;
using System.Collections.Generic;

namespace System.Windows.Automation
{
    public sealed class AutomationElement
    {
        public static readonly AutomationProperty AutomationIdProperty = new AutomationProperty();
        public static readonly AutomationProperty ClassNameProperty = new AutomationProperty();
        public static readonly AutomationProperty ControlTypeProperty = new AutomationProperty();
        public static readonly AutomationProperty IsInvokePatternAvailableProperty = new AutomationProperty();
        public static readonly AutomationProperty ProcessIdProperty = new AutomationProperty();

        private AutomationElement()
        {
        }

        public static AutomationElement RootElement { get; } = new AutomationElement();

        public AutomationElementInformation Current => new AutomationElementInformation();

        /// <summary>
        /// Returns null for every property in this stub, where Windows' UI Automation returns the
        /// element's current value for it.
        /// </summary>
        public object GetCurrentPropertyValue(AutomationProperty property) => null;

        /// <summary>
        /// Never finds anything in this stub, whatever the scope and condition, where Windows' UI
        /// Automation searches the element tree.
        /// </summary>
        public AutomationElement FindFirst(TreeScope scope, Condition condition) => null;

        public AutomationElementCollection FindAll(TreeScope scope, Condition condition) => new AutomationElementCollection();

        public void SetFocus()
        {
        }

        public object GetCurrentPattern(AutomationPattern pattern) => throw new InvalidOperationException("Unsupported pattern.");

        public bool TryGetCurrentPattern(AutomationPattern pattern, out object patternObject)
        {
            patternObject = null;
            return false;
        }

        /// <summary>
        /// Reference equality in this stub, where Windows' UI Automation compares the elements'
        /// runtime ids.
        /// </summary>
        public static bool operator ==(AutomationElement left, AutomationElement right) => ReferenceEquals(left, right);

        public static bool operator !=(AutomationElement left, AutomationElement right) => !ReferenceEquals(left, right);

        public override bool Equals(object obj) => ReferenceEquals(this, obj);

        public override int GetHashCode() => base.GetHashCode();

        public struct AutomationElementInformation
        {
            public string Name => string.Empty;

            public string AutomationId => string.Empty;
        }
    }

    public sealed class AutomationElementCollection : ICollection
    {
        private readonly AutomationElement[] _elements = new AutomationElement[0];

        public AutomationElement this[int index] => _elements[index];

        public int Count => _elements.Length;

        public object SyncRoot => _elements;

        public bool IsSynchronized => false;

        public void CopyTo(Array array, int index) => _elements.CopyTo(array, index);

        public IEnumerator GetEnumerator() => _elements.GetEnumerator();
    }

    public abstract class Condition
    {
    }

    public class PropertyCondition : Condition
    {
        public PropertyCondition(AutomationProperty property, object value)
        {
        }
    }

    public class AndCondition : Condition
    {
        public AndCondition(params Condition[] conditions)
        {
        }
    }

    public class InvokePattern
    {
        public static readonly AutomationPattern Pattern = new AutomationPattern();

        private InvokePattern()
        {
        }

        public void Invoke() => throw new ElementNotAvailableException("No UI Automation provider.");
    }

    public class ValuePattern
    {
        public static readonly AutomationPattern Pattern = new AutomationPattern();

        private ValuePattern()
        {
        }

        public void SetValue(string value) => throw new ElementNotAvailableException("No UI Automation provider.");
    }

    public static class WindowPattern
    {
        public static readonly AutomationEvent WindowOpenedEvent = new AutomationEvent();
    }

    public static class Automation
    {
        private static readonly List<AutomationEventHandler> Handlers = new List<AutomationEventHandler>();

        /// <summary>
        /// Only stores the handler and ignores the event, element and scope; no handler is ever
        /// called here, unlike Windows, which raises the event for matching elements.
        /// </summary>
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
}
