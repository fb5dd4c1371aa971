// Stand-in for DevExpress.XtraNavBar (DevExpress not served here): a navigation bar over groups
// of item links; clicking a link raises its item's LinkClicked.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraNavBar
{
    public class NavBarControl : Control
    {
        public Collection<NavBarGroup> Groups { get; } = new Collection<NavBarGroup>();
    }

    public class NavBarGroup : Component
    {
        public string Name { get; set; }
        public string Caption { get; set; }
        public bool Expanded { get; set; }
        public bool Visible { get; set; } = true;
        public NavLinkCollection ItemLinks { get; } = new NavLinkCollection();
    }

    public class NavBarItem : Component
    {
        public string Name { get; set; }
        public string Caption { get; set; }
        public bool Enabled { get; set; } = true;

        public event EventHandler LinkClicked;

        internal void RaiseLinkClicked(NavBarItemLink link)
        {
            // Raises LinkClicked with the link as the sender and empty event data, while
            // DevExpress passes a NavBarLinkEventArgs that carries the link.
            LinkClicked?.Invoke(link, EventArgs.Empty);
        }
    }

    public class NavBarItemLink
    {
        internal NavBarItemLink(NavBarItem item)
        {
            Item = item;
        }

        public NavBarItem Item { get; }
        public string Caption => Item.Caption;
        public bool Enabled => Item.Enabled;
        public bool Visible { get; set; } = true;

        public void PerformClick()
        {
            Item.RaiseLinkClicked(this);
        }
    }

    public class NavLinkCollection : Collection<NavBarItemLink>
    {
        public NavBarItemLink Add(NavBarItem item)
        {
            var link = new NavBarItemLink(item);
            Add(link);
            return link;
        }
    }
}
