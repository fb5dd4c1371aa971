/*
 * Comparison outcome: an equality flag and a DataTable of the differences.
 */
using System.Data;

namespace AlraLio.Engine.Rdb
{
    public interface IRdbCompareResource
    {
        bool AreEquals { get; }

        DataTable DiffTable { get; }
    }
}
