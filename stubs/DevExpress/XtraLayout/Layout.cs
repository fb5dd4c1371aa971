// Stand-in for DevExpress.XtraLayout (DevExpress not served here): a layout control over layout
// items, groups that can be expanded and tabbed groups whose pages are groups.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraLayout
{
    public class LayoutControl : Control
    {
        /// <summary>The top-level items; nested ones sit in their groups.</summary>
        public LayoutItemCollection Items { get; } = new LayoutItemCollection(null);
    }

    public class BaseLayoutItem : Component
    {
        public string Name { get; set; }
        public string Text { get; set; }
        public bool Visible { get; set; } = true;
        public Size Size { get; set; }
        public Point Location { get; set; }
        public bool Expanded { get; set; } = true;
        public bool Selected { get; set; }
        public LayoutControlGroup Parent { get; internal set; }
        internal TabbedControlGroup TabbedParent { get; set; }
        /// <summary>The name of the group or tabbed group holding the item, or empty at the top.</summary>
        public string ParentName => Parent?.Name ?? TabbedParent?.Name ?? string.Empty;
    }

    public class LayoutControlItem : BaseLayoutItem
    {
    }

    public class LayoutControlGroup : BaseLayoutItem
    {
        public LayoutControlGroup()
        {
            Items = new LayoutItemCollection(this);
        }

        public LayoutItemCollection Items { get; }
        public bool Enabled { get; set; } = true;
        /// <summary>The tabbed group this group is a page of, if any.</summary>
        public string TabbedGroupParentName => TabbedParent?.Name;
    }

    public class TabbedControlGroup : BaseLayoutItem
    {
        public TabbedControlGroup()
        {
            TabPages = new TabbedGroupPageCollection(this);
        }

        public TabbedGroupPageCollection TabPages { get; }
        public LayoutControlGroup SelectedTabPage { get; set; }
    }

    public class TabbedGroupPageCollection : Collection<LayoutControlGroup>
    {
        private readonly TabbedControlGroup _owner;

        internal TabbedGroupPageCollection(TabbedControlGroup owner)
        {
            _owner = owner;
        }

        protected override void InsertItem(int index, LayoutControlGroup item)
        {
            item.TabbedParent = _owner;
            base.InsertItem(index, item);
        }
    }

    public class LayoutItemCollection : Collection<BaseLayoutItem>
    {
        private readonly LayoutControlGroup _owner;

        internal LayoutItemCollection(LayoutControlGroup owner)
        {
            _owner = owner;
        }

        /// <summary>The first item with this name here or at any depth below, or null.</summary>
        public BaseLayoutItem FindByName(string name)
        {
            return AllItems(this).FirstOrDefault(item => item.Name == name);
        }

        private static IEnumerable<BaseLayoutItem> AllItems(IEnumerable<BaseLayoutItem> items)
        {
            foreach (var item in items)
            {
                yield return item;
                IEnumerable<BaseLayoutItem> children = (item as LayoutControlGroup)?.Items ?? (IEnumerable<BaseLayoutItem>)(item as TabbedControlGroup)?.TabPages;
                if (children != null)
                    foreach (var child in AllItems(children))
                        yield return child;
            }
        }

        protected override void InsertItem(int index, BaseLayoutItem item)
        {
            item.Parent = _owner;
            base.InsertItem(index, item);
        }
    }
}
