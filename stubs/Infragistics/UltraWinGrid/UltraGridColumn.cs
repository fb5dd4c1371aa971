// Stand-in for Infragistics' UltraGridColumn (suite not served here): a column known by its key,
// with its position, a header whose caption starts as the key, and a hidden flag.
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGrid
{
    public class UltraGridColumn : KeyedSubObjectBase
    {
        public UltraGridColumn(string key, int index)
        {
            Key = key;
            Index = index;
            Header = new ColumnHeader { Caption = key };
        }

        public int Index { get; }

        public ColumnHeader Header { get; }

        public bool Hidden { get; set; }

        public bool IsVisibleInLayout => !Hidden;
    }
}
