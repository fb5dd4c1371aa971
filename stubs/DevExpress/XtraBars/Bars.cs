// Stand-in for DevExpress.XtraBars (DevExpress not served here): bar items that raise ItemClick,
// the links that show them in bars, sub-menus and popup menus, and the docked bar control.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    public class BarItem : Component
    {
        public string Name { get; set; }
        public string Caption { get; set; }
        public bool Enabled { get; set; } = true;

        public event EventHandler ItemClick;

        public void PerformClick()
        {
            ItemClick?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Each item kind is shown through its own link kind.</summary>
        protected internal virtual BarItemLink CreateLink()
        {
            return new BarItemLink(this);
        }
    }

    public class BarButtonItem : BarItem
    {
        /// <summary>The menu dropped down from the button, if any.</summary>
        public PopupControl DropDownControl { get; set; }

        protected internal override BarItemLink CreateLink()
        {
            return new BarButtonItemLink(this);
        }
    }

    public class BarCustomContainerItem : BarItem
    {
        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
    }

    public class BarSubItem : BarCustomContainerItem
    {
        protected internal override BarItemLink CreateLink()
        {
            return new BarSubItemLink(this);
        }
    }

    /// <summary>An item as shown in one bar or menu; caption and state come from the item.</summary>
    public class BarItemLink
    {
        protected internal BarItemLink(BarItem item)
        {
            Item = item;
        }

        public BarItem Item { get; }
        public string Caption => Item.Caption;
        public bool Enabled => Item.Enabled;
        public bool Visible { get; set; } = true;
    }

    public class BarButtonItemLink : BarItemLink
    {
        protected internal BarButtonItemLink(BarButtonItem item) : base(item)
        {
        }

        public new BarButtonItem Item => (BarButtonItem)base.Item;
    }

    public class BarCustomContainerItemLink : BarItemLink
    {
        protected internal BarCustomContainerItemLink(BarCustomContainerItem item) : base(item)
        {
        }

        public new BarCustomContainerItem Item => (BarCustomContainerItem)base.Item;
    }

    public class BarSubItemLink : BarCustomContainerItemLink
    {
        protected internal BarSubItemLink(BarSubItem item) : base(item)
        {
        }

        public new BarSubItem Item => (BarSubItem)base.Item;

        /// <summary>The stand-in draws no menu: opening and closing only keep the state.</summary>
        public bool IsMenuOpened { get; private set; }

        public void OpenMenu()
        {
            IsMenuOpened = true;
        }

        public void CloseMenu()
        {
            IsMenuOpened = false;
        }
    }

    public class BarItemLinkCollection : Collection<BarItemLink>
    {
        /// <summary>Shows the item here through a new link of the item's kind.</summary>
        public BarItemLink Add(BarItem item)
        {
            var link = item.CreateLink();
            Add(link);
            return link;
        }
    }

    public class Bar : Component
    {
        public string BarName { get; set; }
        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
    }

    public class PopupControl : Component
    {
        public string Name { get; set; }
    }

    public class PopupMenu : PopupControl
    {
        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
    }
}

namespace DevExpress.XtraBars.Controls
{
    /// <summary>The control that shows a bar docked in a form.</summary>
    public class DockedBarControl : Control
    {
        public Bar Bar { get; set; }
    }
}

namespace DevExpress.XtraBars.Docking
{
    public enum DockVisibility
    {
        Visible,
        Hidden,
        AutoHide
    }

    public class DockPanel : Control
    {
        public DockVisibility Visibility { get; set; }
    }

    /// <summary>The strip at a form edge holding auto-hidden dock panels.</summary>
    public class AutoHideContainer : Control
    {
    }
}
