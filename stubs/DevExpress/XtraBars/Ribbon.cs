// Stand-in for DevExpress.XtraBars.Ribbon (DevExpress not served here): a ribbon over pages,
// page groups and item links, with page categories, a quick toolbar and an application menu.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraBars.Ribbon
{
    public class RibbonControl : Control
    {
        public RibbonControl()
        {
            Pages = new RibbonPageCollection(page => page.OwnerRibbon = this);
            PageCategories = new RibbonPageCategoryCollection(this);
        }

        public RibbonPageCollection Pages { get; }
        public RibbonPageCategoryCollection PageCategories { get; }
        public BarItemLinkCollection QuickToolbarItemLinks { get; } = new BarItemLinkCollection();
        /// <summary>The menu shown by the application button, e.g. an ApplicationMenu.</summary>
        public object ApplicationButtonDropDownControl { get; set; }
        public RibbonPage SelectedPage { get; set; }

        /// <summary>No child ribbon is merged into the stand-in, so these are its own pages and categories.</summary>
        public RibbonPageCollection MergedPages => Pages;
        public RibbonPageCategoryCollection MergedCategories => PageCategories;
    }

    public class RibbonPage : Component
    {
        internal RibbonControl OwnerRibbon;
        internal RibbonPageCategory Category;

        public string Name { get; set; }
        public string Text { get; set; }
        public bool Visible { get; set; } = true;
        public Collection<RibbonPageGroup> Groups { get; } = new Collection<RibbonPageGroup>();
        /// <summary>The ribbon showing the page, or null while it is in no ribbon.</summary>
        public RibbonControl Ribbon => OwnerRibbon ?? Category?.Ribbon;
        /// <summary>Layout information; a page has it only while shown in a ribbon.</summary>
        public RibbonPageViewInfo PageInfo => Ribbon == null ? null : new RibbonPageViewInfo(this);
    }

    public class RibbonPageViewInfo
    {
        public RibbonPageViewInfo(RibbonPage page)
        {
            Page = page;
        }

        public RibbonPage Page { get; }
    }

    public class RibbonPageGroup : Component
    {
        public string Name { get; set; }
        public string Text { get; set; }
        public bool Visible { get; set; } = true;
        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
    }

    public class RibbonPageCollection : Collection<RibbonPage>
    {
        private readonly Action<RibbonPage> _attach;

        public RibbonPageCollection()
        {
        }

        internal RibbonPageCollection(Action<RibbonPage> attach)
        {
            _attach = attach;
        }

        /// <summary>The first page with this caption, or null.</summary>
        public RibbonPage this[string text] => this.FirstOrDefault(page => page.Text == text);

        protected override void InsertItem(int index, RibbonPage item)
        {
            _attach?.Invoke(item);
            base.InsertItem(index, item);
        }
    }

    public class RibbonPageCategory : Component
    {
        public RibbonPageCategory()
        {
            Pages = new RibbonPageCollection(page => page.Category = this);
        }

        private RibbonPageCategory(IEnumerable<RibbonPage> pages)
        {
            Pages = new RibbonPageCollection();
            foreach (var page in pages)
                Pages.Add(page);
        }

        public string Name { get; set; }
        public string Text { get; set; }
        public RibbonPageCollection Pages { get; }
        public RibbonControl Ribbon { get; internal set; }

        internal static RibbonPageCategory Total(RibbonControl ribbon)
        {
            return new RibbonPageCategory(ribbon.Pages.Concat(ribbon.PageCategories.SelectMany(c => c.Pages))) { Ribbon = ribbon };
        }
    }

    public class RibbonPageCategoryCollection : Collection<RibbonPageCategory>
    {
        private readonly RibbonControl _ribbon;

        internal RibbonPageCategoryCollection(RibbonControl ribbon)
        {
            _ribbon = ribbon;
        }

        /// <summary>A category holding every page: the ribbon's own pages, then each category's.</summary>
        public RibbonPageCategory TotalCategory => RibbonPageCategory.Total(_ribbon);

        protected override void InsertItem(int index, RibbonPageCategory item)
        {
            item.Ribbon = _ribbon;
            base.InsertItem(index, item);
        }
    }

    public class ApplicationMenu : PopupMenu
    {
        public string MenuCaption { get; set; }
        public bool Visible { get; set; }
    }
}
