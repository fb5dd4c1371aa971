/*
 * Input that pairs an existing connection with its provider.
 */
using System.Data;

namespace AlraLio.Engine.Rdb
{
    public interface IRdbGetConnectionDataInput
    {
        IDbConnection Connection { get; set; }
        RdbProvider Provider { get; set; }
    }
}
