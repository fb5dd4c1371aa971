// Stand-in for Infragistics' DoubleClickRowEventArgs (suite not served here): the row that was
// double-clicked and the part of it that was hit.
using System;

namespace Infragistics.Win.UltraWinGrid
{
    public class DoubleClickRowEventArgs : EventArgs
    {
        public DoubleClickRowEventArgs(UltraGridRow row, RowArea rowArea)
        {
            Row = row;
            RowArea = rowArea;
        }

        public UltraGridRow Row { get; }

        public RowArea RowArea { get; }
    }
}
