/*
 * Enumerates a tree in the order of its Hid paths. It collects every node from the base
 * TreeIterator and keys each node by its Path string in a SortedList, so the order follows string
 * comparison, with /1/10 before /1/2. Two nodes with the same path make Add throw.
 */
using System.Collections.Generic;
using System.Linq;
using AlraLio.Core.Domain.Entities;

namespace AlraLio.Core.Domain.Iterators
{
    public class DepthFirstTreeIterator<T> : TreeIterator<T> where T : TreeEntity<T>
    {
        public DepthFirstTreeIterator(T root) : base(root)
        {
        }

        public override IEnumerator<T> GetEnumerator()
        {
            var listOfEntries = new SortedList<string, T>();

            using (var iterator = new TreeIterator<T>(_root).GetEnumerator())
            {
                while (iterator.MoveNext())
                {
                    var item = iterator.Current;
                    listOfEntries.Add(item.Hid.Path, item);
                }
            }

            return listOfEntries.Select(x => x.Value).GetEnumerator();
        }
    }
}
