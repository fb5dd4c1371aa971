/*
 * Collects a node and, recursively, every node reachable through Children into a SortedList keyed
 * by Id, then yields them in ascending id order. A nested TreeIterator enumerates each child
 * subtree. An id that is already present is skipped, so a node reached twice appears once. The
 * list is rebuilt on each GetEnumerator call, so it reflects Children at that moment.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using AlraLio.Core.Domain.Entities;

namespace AlraLio.Core.Domain.Iterators
{
    public class TreeIterator<T> : IEnumerable<T> where T : TreeEntity<T>
    {
        protected readonly T _root;

        public TreeIterator(T root)
        {
            _root = root;
        }

        public virtual IEnumerator<T> GetEnumerator()
        {
            var listOfEntries = new SortedList<long, T>();

            listOfEntries.Add(_root.Id, _root);

            using (var iterator = _root.Children.GetEnumerator())
            {
                while (iterator.MoveNext())
                {
                    new TreeIterator<T>(iterator.Current).ToList().ForEach(item =>
                    {
                        if (!listOfEntries.ContainsKey(item.Id))
                        {
                            listOfEntries.Add(item.Id, item);
                        }
                    });
                }
            }

            return listOfEntries.Select(x => x.Value).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
