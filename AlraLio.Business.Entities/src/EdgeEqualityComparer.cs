/*
 * Treats two edges as equal when their Ids match, and uses the Id itself as the hash code. Sets
 * and Distinct calls then merge edges that share an Id, even when their other fields differ.
 */
using System.Collections.Generic;

namespace AlraLio.Business.Entities
{
    public class EdgeEqualityComparer : IEqualityComparer<TestProjectEdge>
    {
        public bool Equals(TestProjectEdge x, TestProjectEdge y)
        {
            return x.Id == y.Id;
        }

        public int GetHashCode(TestProjectEdge obj)
        {
            return obj.Id;
        }
    }
}
