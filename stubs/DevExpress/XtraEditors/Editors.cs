// Stand-in for DevExpress.XtraEditors (DevExpress not served here): the button, panel, combo box
// and calculator editors the plug-ins act on.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class SimpleButton : Control
    {
        public void PerformClick()
        {
            OnClick(EventArgs.Empty);
        }
    }

    public class PanelControl : Panel
    {
    }

    public class CalcEdit : Control
    {
    }

    public class ComboBoxEdit : Control
    {
        private int _selectedIndex = -1;

        public RepositoryItemComboBox Properties { get; } = new RepositoryItemComboBox();

        /// <summary>Selecting an item shows its text in the editor; -1 clears it.</summary>
        public int SelectedIndex
        {
            get { return _selectedIndex; }
            set
            {
                _selectedIndex = value >= 0 && value < Properties.Items.Count ? value : -1;
                Text = _selectedIndex < 0 ? string.Empty : Properties.Items[_selectedIndex].ToString();
            }
        }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemComboBox
    {
        public List<object> Items { get; } = new List<object>();
    }
}
