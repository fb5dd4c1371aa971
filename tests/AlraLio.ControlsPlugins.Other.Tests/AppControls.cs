// Controls of the application under test that the plug-ins recognise by namespace and class name.
// The application's own assemblies are not here, so plain WinForms subclasses take their place.
using System.Windows.Forms;

namespace RM.Prj.Controls
{
    public class PrjDataGridView : DataGridView
    {
    }
}

namespace RM.Imb.UserControls
{
    public class ImbDataGridCheckList : DataGridView
    {
    }
}

namespace RM.Edu.Lib.WinForms
{
    public class EduListView : ListView
    {
    }
}

namespace RM.Prj.Controls
{
    public class PrjToolStripNumericUpDown : ToolStripControlHost
    {
        public PrjToolStripNumericUpDown() : base(new NumericUpDown())
        {
        }
    }
}
