// Stand-in for Infragistics' UltraGridCell (suite not served here): the text of one row in one
// column. A cell is hidden with its column; selecting it adds it to its grid's Selected.Cells.
namespace Infragistics.Win.UltraWinGrid
{
    public class UltraGridCell
    {
        public UltraGridCell(UltraGridColumn column, string text)
        {
            Column = column;
            Text = text;
        }

        public UltraGridColumn Column { get; }

        public UltraGridRow Row { get; internal set; }

        public string Text { get; set; }

        public bool Hidden => Column.Hidden;

        public bool Selected
        {
            get { return Row?.Grid != null && Row.Grid.Selected.Cells.Contains(this); }
            set
            {
                var cells = Row.Grid.Selected.Cells;
                if (!value)
                    cells.Remove(this);
                else if (!cells.Contains(this))
                    cells.Add(this);
            }
        }
    }
}
