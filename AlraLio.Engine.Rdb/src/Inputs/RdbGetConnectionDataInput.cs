/*
 * Mutable property bag implementing IRdbGetConnectionDataInput, with no logic of its own.
 */
using System.Data;

namespace AlraLio.Engine.Rdb.Inputs
{
    public class RdbGetConnectionDataInput : IRdbGetConnectionDataInput
    {
        public RdbProvider Provider { get; set; }
        public IDbConnection Connection { get; set; }
    }
}
