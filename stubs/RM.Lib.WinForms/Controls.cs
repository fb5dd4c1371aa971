// Stand-in for the vendor's RM.Lib.WinForms controls (not served here): the library's controls
// as the plug-ins see them, each the WinForms or DevExpress control it extends.
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraTab;

namespace RM.Lib.WinForms
{
    public class RMSComboBox : ComboBox
    {
    }

    public class RMSCheckedListBox : CheckedListBox
    {
    }

    public class RMSListBox : ListBox
    {
    }

    public class RMSButton : Button
    {
    }

    /// <summary>A button that stays pressed while Checked.</summary>
    public class RMSCheckButton : SimpleButton
    {
        public bool Checked { get; set; }
    }

    public class RMSRadioButton : RadioButton
    {
    }

    /// <summary>A group of radio buttons bound as one value.</summary>
    public class RMSRadioGroup : Panel
    {
    }

    public class RMSTabPage : XtraTabPage
    {
    }
}

namespace RM.Lib.WinForms.Controls
{
    public class RMSDataGridView : DataGridView
    {
    }

    public class RMSDataGridViewOLD : DataGridView
    {
    }

    public class RMSDataGridList : DataGridView
    {
    }
}

namespace RM.Lib.WinForms.RMSXtraGrid
{
    public class RMSXtraGrid : GridControl
    {
    }
}
