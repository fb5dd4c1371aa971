/*
 * Enumerates a tree level by level. It gathers every node through the base TreeIterator, which
 * yields them in ascending id order, and then sorts them by Hid.Level. OrderBy is stable, so nodes
 * on the same level keep their id order.
 */
using System.Collections.Generic;
using System.Linq;
using AlraLio.Core.Domain.Entities;

namespace AlraLio.Core.Domain.Iterators
{
    public class BreadthFirstTreeIterator<T> : TreeIterator<T> where T : TreeEntity<T>
    {
        public BreadthFirstTreeIterator(T root) : base(root)
        {
        }

        public override IEnumerator<T> GetEnumerator()
        {
            var listOfEntries = new List<T>();

            using (var iterator = new TreeIterator<T>(_root).GetEnumerator())
            {
                while (iterator.MoveNext())
                {
                    var item = iterator.Current;
                    listOfEntries.Add(item);
                }
            }

            return listOfEntries.OrderBy(x => x.Hid.Level).GetEnumerator();
        }
    }
}
