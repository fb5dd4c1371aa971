// Stand-in for Infragistics' ColumnHeader (suite not served here): the caption shown over a column.
namespace Infragistics.Win.UltraWinGrid
{
    public class ColumnHeader
    {
        public string Caption { get; set; }
    }
}
