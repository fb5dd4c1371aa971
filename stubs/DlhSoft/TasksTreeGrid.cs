// Stand-in for DlhSoft's TasksTreeGrid (library not served here): the task grid of a project
// view. The plug-in reads it as a grid (Columns, RowCount, Rows[r].Cells[c].Value, CurrentCell),
// so the stand-in is a plain DataGridView: one row per task, one column per task field.
using System.Windows.Forms;

namespace DlhSoft.ProjectDataControlLibrary
{
    public class TasksTreeGrid : DataGridView
    {
    }
}
