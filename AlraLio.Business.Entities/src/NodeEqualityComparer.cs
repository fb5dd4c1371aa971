using System.Collections.Generic;

namespace AlraLio.Business.Entities
{
    /// <summary>
    /// Treats two nodes as equal when their Ids match, and uses the Id as the hash code. Nodes that
    /// share an Id collapse into one in sets, dictionaries and Distinct.
    /// </summary>
    public class NodeEqualityComparer : IEqualityComparer<TestProjectNode>
    {
        public bool Equals(TestProjectNode x, TestProjectNode y)
        {
            return x.Id == y.Id;
        }

        public int GetHashCode(TestProjectNode obj)
        {
            return obj.Id;
        }
    }
}
