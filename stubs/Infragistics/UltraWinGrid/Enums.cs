// Stand-ins for Infragistics' ChildRow, SiblingRow and RowArea enums (suite not served here):
// which child or sibling row to take, and which part of a row a click hit.
namespace Infragistics.Win.UltraWinGrid
{
    public enum ChildRow
    {
        First,
        Last
    }

    public enum SiblingRow
    {
        First,
        Last,
        Next,
        Previous
    }

    public enum RowArea
    {
        Cell
    }
}
