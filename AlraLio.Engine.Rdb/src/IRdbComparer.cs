/*
 * Contract for comparing query results against mock values and converting between mock text,
 * DataTables and diff-table text.
 */
using AlraLio.Engine.Rdb.Internal;
using System.Data;
using System.Threading;

namespace AlraLio.Engine.Rdb
{
    public interface IRdbComparer
    {
        IRdbCompareResource Compare(IRdbCompareInput input, CancellationToken cancellationToken);
        string GetMockValue(IRdbCompareInput input);
        string GetMockValue(DataTable dt);
        string GetDiffTableValue(DataTable diffTable);
        DataTable GetDataTable(string mockValue);
        RdbCompareValidateMockDto ValidateMock(string mockValue);
    }
}
