// Stand-in for Infragistics' UltraGridRow (suite not served here): a row with one cell per
// column and its child rows (the next band), which can be expanded.
using System.Collections.Generic;

namespace Infragistics.Win.UltraWinGrid
{
    public class UltraGridRow
    {
        public UltraGridRow(params UltraGridCell[] cells)
        {
            Cells = new List<UltraGridCell>(cells);
            foreach (var cell in cells)
                cell.Row = this;
            ChildRows = new RowsCollection(null, this);
        }

        public List<UltraGridCell> Cells { get; }

        public RowsCollection ChildRows { get; }

        public bool Expanded { get; set; }

        public UltraGridRow ParentRow => ParentCollection?.ParentRow;

        public UltraGrid Grid => ParentCollection?.Grid;

        /// <summary>
        /// Position among the row's siblings; -1 while the row is in no collection.
        /// </summary>
        public int Index => ParentCollection?.IndexOf(this) ?? -1;

        internal RowsCollection ParentCollection { get; set; }

        public void ExpandAll()
        {
            Expanded = true;
            foreach (var childRow in ChildRows)
                childRow.ExpandAll();
        }

        public void ExpandAncestors()
        {
            for (var row = ParentRow; row != null; row = row.ParentRow)
                row.Expanded = true;
        }

        /// <summary>
        /// Rows are never hidden here, so excludeHidden changes nothing.
        /// </summary>
        public bool HasChild(bool excludeHidden)
        {
            return ChildRows.Count > 0;
        }

        public UltraGridRow GetChild(ChildRow child)
        {
            return ChildRows.GetRow(child);
        }

        /// <summary>
        /// The sibling in the row's own collection; null past either end. Each row has one child
        /// band here, so spanBands and excludeHidden change nothing.
        /// </summary>
        public UltraGridRow GetSibling(SiblingRow sibling, bool spanBands, bool excludeHidden)
        {
            if (ParentCollection == null)
                return null;
            switch (sibling)
            {
                case SiblingRow.First:
                    return ParentCollection[0];
                case SiblingRow.Last:
                    return ParentCollection[ParentCollection.Count - 1];
                case SiblingRow.Previous:
                    return Index > 0 ? ParentCollection[Index - 1] : null;
                default:
                    return Index < ParentCollection.Count - 1 ? ParentCollection[Index + 1] : null;
            }
        }
    }
}
