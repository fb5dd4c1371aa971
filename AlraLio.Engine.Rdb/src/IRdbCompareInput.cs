/*
 * Comparison input: a connection plus a query, a mock value and field names to ignore.
 */
using System.Collections.Generic;

namespace AlraLio.Engine.Rdb
{
    public interface IRdbCompareInput : IRdbConnectInput
    {
        string Query { get; set; }
        string MockValue { get; set; }
        ICollection<string> FieldsToIgnore { get; set; }
    }
}
