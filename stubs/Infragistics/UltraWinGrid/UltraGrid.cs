// Stand-in for Infragistics' UltraGrid (suite not served here): a hierarchical grid. Top-level
// rows sit in Rows, each row holds one cell per column and its child rows; Selected lists the
// selected cells, and DoubleClickRow is raised when a row is double-clicked.
using System;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
    public class UltraGrid : Control
    {
        public UltraGrid()
        {
            Rows = new RowsCollection(this, null);
        }

        public RowsCollection Rows { get; }

        public Selected Selected { get; } = new Selected();

        public event EventHandler<DoubleClickRowEventArgs> DoubleClickRow;

        /// <summary>
        /// The first or last top-level row; null when the grid has no rows.
        /// </summary>
        public UltraGridRow GetRow(ChildRow child)
        {
            return Rows.GetRow(child);
        }

        protected virtual void OnDoubleClickRow(DoubleClickRowEventArgs e)
        {
            DoubleClickRow?.Invoke(this, e);
        }
    }
}
