// Stand-in for DevExpress.XtraTab (DevExpress not served here): a tab control over tab pages,
// showing the selected page.
using System.Collections.ObjectModel;
using System.Windows.Forms;

namespace DevExpress.XtraTab
{
    public class XtraTabControl : Control
    {
        private XtraTabPage _selectedTabPage;

        public XtraTabControl()
        {
            TabPages = new XtraTabPageCollection(this);
        }

        public XtraTabPageCollection TabPages { get; }

        public XtraTabPage SelectedTabPage
        {
            get { return _selectedTabPage; }
            set
            {
                _selectedTabPage = value;
                foreach (var page in TabPages)
                    page.Visible = page == value;
            }
        }
    }

    public class XtraTabPage : Panel
    {
        public XtraTabControl TabControl => Parent as XtraTabControl;
    }

    public class XtraTabPageCollection : Collection<XtraTabPage>
    {
        private readonly XtraTabControl _owner;

        internal XtraTabPageCollection(XtraTabControl owner)
        {
            _owner = owner;
        }

        /// <summary>
        /// Only insertion is handled. A page removed from TabPages stays in the control's Controls
        /// and may stay selected, while XtraTabControl drops it from both.
        /// </summary>
        protected override void InsertItem(int index, XtraTabPage item)
        {
            base.InsertItem(index, item);
            _owner.Controls.Add(item);
            if (_owner.SelectedTabPage == null)
                _owner.SelectedTabPage = item;
        }
    }
}
