// Stand-in for Infragistics' Selected (suite not served here): what is selected in a grid; only
// cells are selected here.
using System.Collections.Generic;

namespace Infragistics.Win.UltraWinGrid
{
    public class Selected
    {
        public List<UltraGridCell> Cells { get; } = new List<UltraGridCell>();
    }
}
