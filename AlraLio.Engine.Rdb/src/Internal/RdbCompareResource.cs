/*
 * Holds the outcome of a comparison: an overall equality flag and the per-cell diff table.
 */
using System.Data;

namespace AlraLio.Engine.Rdb.Internal
{
    public class RdbCompareResource : IRdbCompareResource
    {
        public bool AreEquals { get; internal set; }

        public DataTable DiffTable { get; internal set; }
    }
}
