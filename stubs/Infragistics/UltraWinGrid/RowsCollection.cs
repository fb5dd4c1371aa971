// Stand-in for Infragistics' RowsCollection (suite not served here): the rows of one level of
// the grid, either the top-level rows or the child rows of a row. A row added here learns its
// collection, which gives it its index, its siblings and its grid.
using System.Collections.ObjectModel;

namespace Infragistics.Win.UltraWinGrid
{
    public class RowsCollection : Collection<UltraGridRow>
    {
        private readonly UltraGrid _grid;

        internal RowsCollection(UltraGrid grid, UltraGridRow parentRow)
        {
            _grid = grid;
            ParentRow = parentRow;
        }

        public UltraGridRow ParentRow { get; }

        public UltraGrid Grid => _grid ?? ParentRow?.Grid;

        internal UltraGridRow GetRow(ChildRow child)
        {
            if (Count == 0)
                return null;
            return child == ChildRow.First ? this[0] : this[Count - 1];
        }

        protected override void InsertItem(int index, UltraGridRow item)
        {
            item.ParentCollection = this;
            base.InsertItem(index, item);
        }
    }
}
